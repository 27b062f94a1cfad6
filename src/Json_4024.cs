/*
 * JSON body of 4024: only the shared header, with no fields of its own.
 */
using UnityEngine;

public class Json_4024 : UnityJsonDataHeader
{
}
