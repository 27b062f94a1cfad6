/*
 * Reply 7105 carries only the ret and error it inherits.
 */
using UnityEngine;

public class Result_7105 : Result_JsonBase
{
}
