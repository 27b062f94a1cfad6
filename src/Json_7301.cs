/*
 * JSON body of 7301: only the shared header, with no fields of its own.
 */
using UnityEngine;

public class Json_7301 : UnityJsonDataHeader
{
}
