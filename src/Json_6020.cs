/*
 * JSON body of 6020: the header plus qID, qCount, qEnd and today.
 */
using UnityEngine;

public class Json_6020 : UnityJsonDataHeader
{
	public int qID { get; set; }
	public int qCount { get; set; }
	public int qEnd { get; set; }
	public int today { get; set; }
}
