/*
 * Adds no members of its own, so it carries only what Result_JsonBase declares.
 */
using UnityEngine;

public class Result_3004 : Result_JsonBase
{
}
