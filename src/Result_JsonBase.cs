/*
 * Base of the numbered reply classes: each of them inherits these ret and error fields.
 */
using UnityEngine;

public class Result_JsonBase
{
	public int ret;
	public int error;
}
