/*
 * Request body that adds an errmsg text to the common header.
 */
using UnityEngine;

public class UnityJsonData_ErrorLog : UnityJsonData
{
	public string errmsg { get; set; }
}
