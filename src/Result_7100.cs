/*
 * Reply 7100 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7100 : Result_JsonBase
{
}
