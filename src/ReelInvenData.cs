/*
 * Pairs an integer index with a ReelData value, with no behavior.
 */
using UnityEngine;
using JsonFx.Json;

public class ReelInvenData
{
	public int index;       //index
	public ReelData rData;
}
