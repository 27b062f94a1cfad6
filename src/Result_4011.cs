/*
 * No members beyond those of Result_JsonBase are declared here.
 */
using UnityEngine;

public class Result_4011 : Result_JsonBase
{
}
