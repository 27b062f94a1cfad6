using UnityEngine;

public class Json_6021 : UnityJsonDataHeader
{
	public int today { get; set; }
}
