/*
 * Fills one package entry. SetRod, SetLine, SetLure and SetItem each write only their own
 * serialized group of labels, sprites and slots, so a prefab needs just the group for the kind it
 * shows. The three equipment setters read raw data by ID from GlobalData and load the model prefab
 * under the group's slot with a reset transform and the slot's layer. They adjust the model's
 * components for display, then write name, grade icon, stars and stat labels. Stars come from a
 * tenths value split into full and half stars over five slots.
 */
using UnityEngine;
using System;


/// <summary>
/// Inspector-wired widgets for a rod entry; sprGradeStar must have at least five elements because
/// SetRod indexes 0 to 4.
/// </summary>
[Serializable]
public class Class_RodItem_grp
{
    public GameObject rodPos;
    public UILabel labStrengthTxt;
    public UILabel labStrengthValue;
    public UILabel labName;
    public UISprite sprGrade;
    public UISprite[] sprGradeStar;
}
/// <summary>
/// Lure entry widgets; besides the stars it has the target grade and ratio pair and a count label,
/// all written by SetLure.
/// </summary>
[Serializable]
public class Class_LureItem_grp
{
    public GameObject lurePos;
    public UILabel labBonusTxt;
    public UILabel labBonusValue;
    public UILabel labName;
    public UISprite sprGrade;
    public UISprite[] sprGradeStar;
    public UISprite sprTargetGrade;
    public UILabel labTargetRatio;
    public UILabel labCount;
}
/// <summary>
/// Line entry widgets; labDisTxt and labDisValue show the snap distance.
/// </summary>
[Serializable]
public class Class_LineItem_grp
{
    public GameObject linePos;
    public UILabel labTenTxt;
    public UILabel labTenValue;
    public UILabel labName;
    public UISprite sprGrade;
    public UISprite[] sprGradeStar;
    public UILabel labDisTxt;
    public UILabel labDisValue;
}
/// <summary>
/// ItemIcon needs at least three entries, one for each index SetItem can select.
/// </summary>
[Serializable]
public class Class_ItemItem_grp{
    public UILabel labName;
    public UILabel labCount;
    public GameObject[] ItemIcon;
}

public class PackageInnerItem : MonoBehaviour
{
    public Class_RodItem_grp Rod_grp;
    public Class_LureItem_grp Lure_grp;
    public Class_LineItem_grp Line_grp;
	public Class_ItemItem_grp Item_grp;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetRod(int rodID)
    {
        RawRodData rData = GlobalData.Instance().GetRodDataOriginal(rodID);
        GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Rod_prefab/", rData.abPrefabPath);
        addItem.AddComponent<TempAniFramePause>();
        // Re-parenting keeps world position, so the local transform is zeroed afterwards to centre
        // the model on rodPos.
        addItem.transform.parent = Rod_grp.rodPos.transform;
        addItem.transform.localPosition = new Vector3(0F, 0F, 0F);
        addItem.transform.localScale = new Vector3(1F, 1F, 1F);
        addItem.transform.localRotation = Quaternion.identity;


        // Gives the model and all its children rodPos's layer so it is drawn with that slot.
        GlobalData.Instance().SetLayerRecursively(addItem, Rod_grp.rodPos.layer);
		Rod_grp.sprGrade.spriteName = GlobalData.Instance().getGradeIconName(rData.RodGrade);

		Rod_grp.labName.text = rData.rodname;
        // mStaer is in tenths of a star: 35 gives FullStart 3 and halfStart 3 + 5/5 = 4, so slots
        // 0 to 2 are full and slot 3 is half; 34 gives 3 + 4/5 = 3, so no half star.
        int mStaer = rData.RodGradeStar;
        int FullStart = mStaer / 10;
        int halfStart = FullStart + (mStaer - (10 * FullStart)) / 5;
        for (int i = 0; i < 5; ++i)
        {
            // Each slot is hidden first so slots at or past halfStart stay hidden.
            Rod_grp.sprGradeStar[i].gameObject.SetActive(false);
            if (i < FullStart)
            {
                Rod_grp.sprGradeStar[i].spriteName = "shop_star_full";
                Rod_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
            else if (i < halfStart)
            {
                Rod_grp.sprGradeStar[i].spriteName = "shop_star_half";
                Rod_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
        }
        Rod_grp.labStrengthTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_STR();
        Rod_grp.labStrengthValue.text = rData.power.ToString();
    }

    public void SetLure(int lureID, int count)
    {

        // The offset below is added to lurePos's current local position, so each call on the same
        // item shifts it again.
        Vector3 fixTr = Lure_grp.lurePos.transform.localPosition;
        
        //Inner 절두체 벗어나는 루어 강제로 이동
        if (lureID == 301 || lureID == 307 || lureID == 312 || lureID == 320 || lureID == 326)
        {
            fixTr.x += 18.0F;
            Lure_grp.lurePos.transform.localPosition = fixTr;
        }
        else if(lureID == 347 || lureID == 348 || lureID == 333 || lureID ==336)
        {
            fixTr.x += 12.0F;
            Lure_grp.lurePos.transform.localPosition = fixTr;
        }
        else if(lureID == 335)
        {
            fixTr.x += 45.0F;
            fixTr.y += 30.0F;
            Lure_grp.lurePos.transform.localPosition = fixTr;
        }

        RawLureData lData = GlobalData.Instance().GetLureDataOriginal(lureID);
        GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Lure_prefab/", lData.abPrefabPath);

        addItem.transform.parent = Lure_grp.lurePos.transform;
        addItem.transform.localPosition = new Vector3(0F, 0F, 0F);
        addItem.transform.localScale = new Vector3(1F, 1F, 1F);
        addItem.transform.localRotation = Quaternion.identity;
        GlobalData.Instance().SetLayerRecursively(addItem, Lure_grp.lurePos.layer);
        // Destroy only takes effect at the end of the frame, so gravity is switched off first to
        // keep the lure from falling meanwhile; the Rigidbody and CapsuleCollider are then removed
        // from the display copy.
        addItem.GetComponent<Rigidbody>().useGravity = false;
        Destroy(addItem.GetComponent<Rigidbody>());
        Destroy(addItem.GetComponent<CapsuleCollider>());
        // Prefabs for IDs above 336 must carry a VFX_LureParticle component, since its _isBattle
        // flag is set with no null check; this matches the 337 boundary in IsBucksBuyLure.
        if (lureID > 336)
        {
            addItem.GetComponent<VFX_LureParticle>()._isBattle = false;
        }
        
        Lure_grp.labName.text = lData.lurename;
        Lure_grp.sprGrade.spriteName = GlobalData.Instance().getGradeIconName(lData.LureGrade);
        Lure_grp.labCount.text = "X " + count.ToString();

        int mStaer = lData.LureGradeStar;
        int FullStart = mStaer / 10;
        int halfStart = FullStart + (mStaer - (10 * FullStart)) / 5;
        for (int i = 0; i < 5; ++i)
        {
            Lure_grp.sprGradeStar[i].gameObject.SetActive(false);
            if (i < FullStart)
            {
                Lure_grp.sprGradeStar[i].spriteName = "shop_star_full";
                Lure_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
            else if (i < halfStart)
            {
                Lure_grp.sprGradeStar[i].spriteName = "shop_star_half";
                Lure_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
        }

        //배율 계산 새로
        int minPer_type = -1;
        int maxPer_type = -1;
        int maxPer = 0;
        int temp = 0;
        //배율 계산 체크
        int[] targetPercent = new int[lData.targetPercentNew.Length - 3];
        int checkArrayLength = targetPercent.Length;
        for (int i = 3; i < lData.targetPercentNew.Length; i++)
        {
            targetPercent[i - 3] = (int)lData.targetPercentNew[i] - (int)lData.targetPercentNew[i - 1];
        }
        // One pass scans from both ends: minPer_type gets the first positive index, maxPer_type
        // and maxPer the last positive index and its value.
        for (int i = 0; i < checkArrayLength; ++i)
        {
            temp = checkArrayLength - 1 - i;

            if (targetPercent[i] > 0 && minPer_type == -1)
            {
                minPer_type = i;
            }
            if (targetPercent[temp] > 0 && maxPer_type == -1)
            {
                maxPer_type = temp;
                maxPer = targetPercent[temp];
            }
        }

        // Equal when a single entry is positive, e.g. [0, 90, 0] gives 1 and 1, and also when none
        // is, leaving both at -1; the ratio then reads 100%.
        if (minPer_type == maxPer_type)
        {
            maxPer = 100;
        }
        // For [30, 30, 30] the icon is the grade for 2 and the label reads 30%.
        Lure_grp.sprTargetGrade.spriteName = GlobalData.Instance().getGradeIconName(maxPer_type);
        Lure_grp.labTargetRatio.text = maxPer.ToString() + "%";

        // Only the first positive bonus in this order is shown: flickActionPlus, flickTimePlus,
        // reelPerfPlus, expGetPlus, powerPlus, tensionPlus. flickActionPlus is truncated, so 2.7
        // shows +2; reelPerfPlus and expGetPlus are fractions rounded to percent, so 0.15 shows
        // +15%.
        if ((float)lData.flickActionPlus > 0F)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_ICOSTH();
            Lure_grp.labBonusValue.text = "+" + ((int)((float)lData.flickActionPlus)).ToString();
        }
        else if ((float)lData.flickTimePlus > 0F)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_SetTheHookTime();
            Lure_grp.labBonusValue.text = "+" + (lData.flickTimePlus).ToString();
        }
        else if ((float)lData.reelPerfPlus > 0F)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_IRP();
            Lure_grp.labBonusValue.text = ("+" + (Mathf.RoundToInt((float)lData.reelPerfPlus * 100))) + "%";
        }
        else if ((float)lData.expGetPlus > 0F)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_ItemGet();
            Lure_grp.labBonusValue.text = ("+" + (Mathf.RoundToInt((float)lData.expGetPlus * 100))) + "%";
        }
        else if ((int)lData.powerPlus > 0)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(4);
            Lure_grp.labBonusValue.text = ("+" + (lData.powerPlus).ToString());
        }
        else if ((int)lData.tensionPlus > 0)
        {
            Lure_grp.labBonusTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(5);
            Lure_grp.labBonusValue.text = ("+" + (lData.tensionPlus).ToString());
        }
        else
        {
            // With no bonus both labels are hidden; nothing in this method shows them again, so
            // reusing this item for another lure keeps them hidden.
            Lure_grp.labBonusTxt.gameObject.SetActive(false);
            Lure_grp.labBonusValue.gameObject.SetActive(false);
        }
    }

    public void SetLine(int lineID)
    {
        RawLineData lData = GlobalData.Instance().GetLineDataOriginal(lineID);
        GameObject addItem = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fishline_prefab/", lData.abPrefabPath);
        addItem.transform.parent = Line_grp.linePos.transform;
        addItem.transform.localPosition = new Vector3(0F, 0F, 0F);
        addItem.transform.localScale = new Vector3(1F, 1F, 1F);
        addItem.transform.localRotation = Quaternion.identity;
        GlobalData.Instance().SetLayerRecursively(addItem, Line_grp.linePos.layer);
        Destroy(addItem.GetComponent<Animation>());
        Line_grp.labName.text = lData.linename;
        Line_grp.sprGrade.spriteName = GlobalData.Instance().getGradeIconName(lData.LineGrade);

        int mStaer = lData.LineGradeStar;
        int FullStart = mStaer / 10;
        int halfStart = FullStart + (mStaer - (10 * FullStart)) / 5;
        for (int i = 0; i < 5; ++i)
        {
            Line_grp.sprGradeStar[i].gameObject.SetActive(false);
            if (i < FullStart)
            {
                Line_grp.sprGradeStar[i].spriteName = "shop_star_full";
                Line_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
            else if (i < halfStart)
            {
                Line_grp.sprGradeStar[i].spriteName = "shop_star_half";
                Line_grp.sprGradeStar[i].gameObject.SetActive(true);
            }
        }
        Line_grp.labTenTxt.text = RF2UI_Control.instance().m_SourceTextData.Get_TEN();
        Line_grp.labTenValue.text = lData.tension.ToString();
        Line_grp.labDisTxt.text = RF2UI_Control.instance().m_UI_SystemFont.GetBattle_Pause(4);
        // Distance is rounded and zero-padded to three digits, so 45.6 shows "046 " followed by
        // the feet unit text.
        Line_grp.labDisValue.text = (string.Format("{0:d3} ", Mathf.RoundToInt((float)lData.lineSnapDistance))) + RF2UI_Control.instance().m_SourceTextData.GetFt();
        
    }

	public void SetItem(int itemNum ,int count){
		// Only the icon at itemNum is active; an itemNum outside 0 to 2 hides all three.
		for(int i = 0 ; i < 3 ; i ++){
			if(i == itemNum)	Item_grp.ItemIcon[i].SetActive(true);
			else	Item_grp.ItemIcon[i].SetActive(false);
		}
		// The name text ID is 408 plus itemNum, so itemNum 1 reads entry 409.
		Item_grp.labName.text = RF2UI_Control.instance().m_UI_SystemFont.GetConsumName(408 + itemNum);
		Item_grp.labCount.text = "X " + count.ToString();
	}

}
