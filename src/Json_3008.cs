/*
 * Takes fuserIndex from Friend_Panel.Instance.ADDREQUEST_USERINDEX when constructed, so
 * Friend_Panel.Instance must already be set.
 */
using UnityEngine;

public class Json_3008 : UnityJsonDataHeader 
{
	public Json_3008()
	{
		fuserIndex =  Friend_Panel.Instance.ADDREQUEST_USERINDEX;
	}
	public int fuserIndex;
}
