using UnityEngine;

/// <summary>
/// Random helpers over UnityEngine.Random.
/// </summary>
public static class ExtRandom<T>
{
	/// <summary>
	/// True with a probability of numerator / denominator, e.g. Chance(250, 1000) one time in four.
	/// </summary>
	public static bool Chance(int numerator, int denominator)
	{
		return Random.Range(0, denominator) < numerator;
	}

	/// <summary>
	/// One element of items, each equally likely.
	/// </summary>
	public static T Choice(T[] items)
	{
		return items[Random.Range(0, items.Length)];
	}
}
