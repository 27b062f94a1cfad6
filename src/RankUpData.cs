using UnityEngine;

/// <summary>
/// Rank-up values; newItem lists item ids.
/// </summary>
public class RankUpData : MonoBehaviour 
{
	public string rankName;
	public int nNextRankPoint;
	public int nRewardID;
	public int nRewardQuantity;
	public int exMode; //상시 판매 품목 되는 것인지?
	public int[] newItem; //신만들 판매 품목의 아이들 
}
