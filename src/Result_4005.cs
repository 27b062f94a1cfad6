/*
 * Adds no members to Result_JsonBase; only the base class's members are available.
 */
using UnityEngine;

public class Result_4005 : Result_JsonBase
{
}
