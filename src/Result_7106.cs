/*
 * Reply 7106 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7106 : Result_JsonBase
{
}
