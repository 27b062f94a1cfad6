/*
 * Empty subclass; everything it carries comes from Result_JsonBase.
 */
using UnityEngine;

public class Result_4014 : Result_JsonBase
{
}
