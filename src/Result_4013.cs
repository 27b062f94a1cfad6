/*
 * Adds no members, leaving only those that Result_JsonBase declares.
 */
using UnityEngine;

public class Result_4013 : Result_JsonBase
{
}
