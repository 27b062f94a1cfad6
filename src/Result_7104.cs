/*
 * Reply 7104 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7104 : Result_JsonBase
{
}
