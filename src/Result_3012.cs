/*
 * Declares nothing of its own beyond what Result_JsonBase already provides.
 */
using UnityEngine;

public class Result_3012 : Result_JsonBase
{
}
