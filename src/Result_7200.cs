/*
 * Reply 7200 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7200 : Result_JsonBase
{
}
