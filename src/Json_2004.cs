using UnityEngine;

// Same payload as the legacy request 2004 (errmsg).
public class Json_2004 : UnityJsonData_ErrorLog
{
}
