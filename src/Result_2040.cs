/*
 * Adds no members to Result_JsonBase, so it carries only what that base class declares.
 */
using UnityEngine;

public class Result_2040 : Result_JsonBase
{
}
