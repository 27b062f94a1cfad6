using UnityEngine;

public class Result_6013 : Result_JsonBase
{
	public int itemIndex;
	public int[] itemAmounts;	// counts of items 408, 409, ...
}
