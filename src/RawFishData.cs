/*
 * Holds one fish's stat row as serialized data, with most numbers kept as ObscuredInt or
 * ObscuredFloat so their in-memory values are masked. CloneData copies the row onto an existing
 * FishData. Current size and power live in private obscured fields that are reached only through
 * the float properties Size and Power, which convert on every read and write. The display name is
 * not stored: Fishname looks it up by id in the UI control's system font table each time it is
 * read.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class RawFishData
{
    #region << 削除された data 情報を持つ引き継ぐための変数 >>
    public ObscuredInt id;
    #endregion
    #region << FishData の持つパラメーター変数 >>
    public ObscuredInt index;
    public ObscuredInt level;
    public ObscuredFloat str;               // 通常攻撃時の攻撃力
    public ObscuredFloat ccStr;             // 特殊攻撃を持つ敵が、特別な条件下でヒットした時の威力
    public ObscuredFloat hp;
	public ObscuredFloat baseSize;       // 大きさによる価値を計算する際に使用する基準値（その魚の最大の大きさ）
    public ObscuredFloat priceRatio;
    public ObscuredFloat recover;           // 回復力
	public ObscuredFloat speed;             // 速度
    public ObscuredFloat scale = 0.4f;
    public ObscuredFloat guard;             // ガード
    #endregion

    public Vector3 preViewRotation, preViewScale;
    public Vector3 fishAlbumPosition, fishAlbumRotation, fishAlbumScale;
    // 現在重量
    ObscuredFloat curSize;

    // 現在のパワー
    ObscuredFloat curPower;

    public string prefabPath;

    // fish データの名称
    public string name;

    /// <summary>
    /// デイリークエストの報酬指定する
    /// </summary>
    public ObscuredInt dailyRType;
    public ObscuredInt dailyRVaule;

    ///<summary>
    ///お魚さんの名前
    ///</summary>
    public string Fishname
    {
        // This needs the RF2UI_Control instance to exist at the moment of reading.
        get { return 
			RF2UI_Control.instance().m_UI_SystemFont.getFishName((int)id); 
			}
    }

    ///<summary>
    ///お魚さんの大きさを返す
    ///</summary>
    public float Size
    {
        get
        {
            return (float)curSize;
        }

        set
        {
            curSize = (ObscuredFloat)value;
        }
    }

    ///<summary>
    ///お魚さんのパワーを返す
    ///</summary>
    public float Power
    {
        get
        {
            return (float)curPower;
        }

        set
        {
            curPower = (ObscuredFloat)value;
        }
    }

    /// <summary>
    /// The caller supplies the target. curPower, name and the preview and album transforms are not
    /// copied.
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
        // This goes through the clone's Size property, so the clone receives the current size as a
        // plain float.
        clone.Size = (float)this.curSize;
        clone.ccStr = this.ccStr;
        clone.prefabPath = this.prefabPath;

        clone.dailyRType = dailyRType;
        clone.dailyRValue = dailyRVaule;
    }
}
