/*
 * Request body that adds id and uplv to the common header.
 */
using UnityEngine;

public class UnityJsonData_Upgrade : UnityJsonData
{
	public int id { get; set; }
	public int uplv { get; set; }
}
