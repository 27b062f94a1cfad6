/*
 * Empty subclass of Result_JsonBase, holding only what the base class declares.
 */
using UnityEngine;

public class Result_4006 : Result_JsonBase
{
}
