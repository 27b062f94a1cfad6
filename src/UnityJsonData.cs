/*
 * Request body base that adds no fields beyond the inherited header.
 */
using UnityEngine;

public class UnityJsonData : UnityJsonDataHeader
{
}
