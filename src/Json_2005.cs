using UnityEngine;

// Same payload as the legacy request 2005 (itemindex, itemcount).
public class Json_2005 : UnityJsonData_ItemBuy
{
}
