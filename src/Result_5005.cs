/*
 * Adds no members to Result_JsonBase beyond what that base class declares.
 */
using UnityEngine;

public class Result_5005 : Result_JsonBase
{
}
