/*
 * Copies Friend_Panel.Instance.FIND_NICKNAME into nickname when constructed, so
 * Friend_Panel.Instance must already be set.
 */
using UnityEngine;

public class Json_3007 : UnityJsonDataHeader 
{
	public Json_3007()
	{
		nickname =  Friend_Panel.Instance.FIND_NICKNAME;
	}
	public string nickname;
}
