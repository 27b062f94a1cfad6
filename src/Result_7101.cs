/*
 * Reply 7101 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7101 : Result_JsonBase
{
}
