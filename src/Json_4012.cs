using UnityEngine;

public class Json_4012 : UnityJsonDataHeader
{
	public int UTC { get; set; }	// local UTC offset in whole hours x 100
}
