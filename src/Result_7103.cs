/*
 * Reply 7103 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7103 : Result_JsonBase
{
}
