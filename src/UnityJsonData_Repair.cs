/*
 * Request body that adds id and dur to the common header.
 */
using UnityEngine;

public class UnityJsonData_Repair : UnityJsonData
{
	public int id { get; set; }
	public int dur { get; set; }
}
