using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A fish (or catch item) as a scene object: the catalogue values of RawFishData, filled by
/// RawFishData.CloneData, plus the size of this particular fish.
/// </summary>
public class FishData : MonoBehaviour
{
	public ObscuredInt id;
	public ObscuredInt index;
	public ObscuredInt level;
	public ObscuredFloat str;
	public ObscuredFloat ccStr;
	public ObscuredFloat hp;
	public ObscuredFloat baseSize;
	public ObscuredFloat priceRatio;
	public ObscuredFloat recover;
	public ObscuredFloat speed;
	public ObscuredFloat scale = 0.4f;
	public ObscuredFloat guard;

	public string prefabPath;
	public GameObject prefabObject;		// unity Prefab.

	public ObscuredInt dailyRType;
	public ObscuredInt dailyRValue;

	// 현재 크기
	ObscuredFloat curSize;

	public string Fishname
	{
		get { return RF2UI_Control.instance().m_UI_SystemFont.getFishName((int)id); }
	}

	public float Size
	{
		get { return (float)curSize; }
		set { curSize = (ObscuredFloat)value; }
	}

	/// <summary>
	/// Copies this fish's values into another FishData, the same fields RawFishData.CloneData
	/// copies.
	/// </summary>
	public void CloneData(FishData clone)
	{
		clone.id = this.id;
		clone.index = this.index;
		clone.level = this.level;
		clone.str = this.str;
		clone.hp = this.hp;
		clone.baseSize = this.baseSize;
		clone.priceRatio = this.priceRatio;
		clone.recover = this.recover;
		clone.speed = this.speed;
		clone.guard = this.guard;
		clone.scale = this.scale;
		clone.Size = this.Size;
		clone.ccStr = this.ccStr;
		clone.prefabPath = this.prefabPath;

		clone.dailyRType = this.dailyRType;
		clone.dailyRValue = this.dailyRValue;
	}
}
