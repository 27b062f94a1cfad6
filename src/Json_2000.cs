using UnityEngine;

// Same payload as the legacy request 2000 (sIndex, sCoin, chargeStr).
public class Json_2000 : UnityJsonData_Sync
{
}
