/*
 * Request body that adds sIndex, sCoin and chargeStr to the common header.
 */
using UnityEngine;

public class UnityJsonData_Sync : UnityJsonData
{
	public int sIndex { get; set; }
	public int sCoin { get; set; }
	public string chargeStr { get; set; }
}
