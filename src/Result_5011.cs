/*
 * Empty subclass, holding only the members of Result_JsonBase.
 */
using UnityEngine;

public class Result_5011 : Result_JsonBase
{
}
