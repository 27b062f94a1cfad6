using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Reel stats and bonuses, one component per child of RF2UI_Control.mReelData; the child order is
/// the reel type (0 = default reel, shop index id + 1000400).
/// </summary>
public class ReelData : MonoBehaviour
{
	public ObscuredInt id;				// The Key.
	public ObscuredInt bucks;
	public ObscuredInt powerPlus;
	public ObscuredInt tensionPlus;
	public ObscuredFloat flickActionPlus;
	public ObscuredFloat flickTimePlus;
	public ObscuredFloat reelPerfPlus;
	public ObscuredFloat expGetPlus;        // 경험치 추가
	private int sales;				// POINT제  판매가격 

	public int Sales { get {return sales;} set {sales=value;} }

	public string ReelName_lang
	{
		get { return RF2UI_Control.instance().m_UI_SystemFont.getReelName((int)id); }
	}
}
