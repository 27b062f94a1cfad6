/*
 * Declares no fields, so only the members of Result_JsonBase apply.
 */
using UnityEngine;

public class Result_4015 : Result_JsonBase
{
}
