/*
 * Shows gacha rewards one at a time. OpenResult stores the server result, and SetResult picks a
 * rod, line, lure, item or currency view by ID range, then sets the box texture and opening
 * animation. While the box animation plays, the first tap jumps it to its end through Skip. A
 * later tap in OnClick grants the reward or asks about equipping, and CloseResult clears the
 * spawned model and advances currentResultIndex. This shows every entry of results.items in turn
 * before the mail inbox or help flow resumes, with getID, getCount, getName and currentGetEquip
 * carrying the current entry between calls.
 */
using UnityEngine;
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class GotchaResultUI : MonoBehaviour
{
    /// <summary>
    /// Seconds the FX tweens and resultEffect wait before starting; SetBoxAnimation picks one of
    /// these per box animation.
    /// </summary>
    public float lightFXDelay = 3f;
    public float heavyFXDelay = 2.8f;
    public float heavySFXDelay = 4.3f;

    public GameObject specialResult;
    public GameObject normalResult;

    public Animation boxAnimation;

    public SkinnedMeshRenderer boxBottomRenderer;
    public SkinnedMeshRenderer boxTopRenderer;

    public UILabel itemName;
    public UILabel itemCountLabel;
    public UISprite itemIcon;

    public Transform rodSpot;
    public Transform lineSpot;
    public Transform lureSpot;

    public UILabel equipName;
    public UISprite equipGrade;

    public UILabel getLabel;

    public TweenAlpha fxAlphaTween;
    public TweenScale fxScaleTween;

    public GameObject starSpot;
    public UISprite[] starSprites;

    public GameObject rodUpgradeFX;
    public GameObject lineUpgradeFX;

    public ParticleSystem[] particles;

    public UILabel celebLabel;
    public UILabel touchLabel;

    public EffectPlayer starEffect;
    public EffectPlayer resultEffect;

    /// <summary>
    /// Indexed by the parsed grade number, so grade text must parse to 0 through 6; anything else
    /// throws in int.Parse or in the array lookup.
    /// </summary>
    private readonly string[] gradeIcon = { "246_0_E", "246_1_D", "246_2_C", "246_3_B", "246_4_A", "246_5_S", "246_6_SS" };
    /// <summary>
    /// Indexed by SetBoxTexture: 2 for special and bonus boxes, 1 for normal boxes, 0 for
    /// present-point boxes.
    /// </summary>
    private readonly string[] boxTexture = { "GatchaBox_0", "GatchaBox_1", "GatchaBox_2", "GatchaBox_3" };
    /// <summary>
    /// GetItemIcon reads this by position, so reordering the array changes which icon each ID
    /// shows.
    /// </summary>
    private readonly string[] itemSprite = { "ico_big_bucks", "ico_big_coin", "ico_big_energy", "ico_big_giftpoint", "ico_big_item0", "ico_big_item1",
                                             "ico_big_item2", "ico_big_member", "ico_big_xp", "ico_pow", "ico_sethook" };
    /// <summary>
    /// Index 0 is a full star and index 1 a half star, used by the star rating loops.
    /// </summary>
    private readonly string[] starSprite = { "shop_star_full", "shop_star_half" };

    /// <summary>
    /// Chooses which branch OnClick, SetUpgradePopup, EnableCollider and OnYes take for the entry
    /// on show; NONE for items and currency.
    /// </summary>
    private EQUIP_TYPE currentGetEquip;
    /// <summary>
    /// Kept so Skip can jump the same clip to its end.
    /// </summary>
    private BOX_ANIMATION currentBoxAnimation;

    /// <summary>
    /// Fields of the entry on show, filled by SetResult; most views later replace getName with a
    /// localized name.
    /// </summary>
    private int getID;
    private int getCount;
    private string getName;
    private long getrIndex;

    private VFX_LureParticle lureEffect;

    /// <summary>
    /// bEquip marks that the open popup asks whether to equip the new gear, and bPopup marks that a
    /// popup was shown. OnYes equips only when both are set, and CloseResult clears them.
    /// </summary>
    private bool bEquip;
    private bool bPopup;

    /// <summary>
    /// Position in results.items; CloseResult increments it and shows the next entry until the list
    /// runs out.
    /// </summary>
    private int currentResultIndex;
    private GotchaResultInner results;

    /// <summary>
    /// Every UITweener under this object, inactive ones included, gathered once so Skip can finish
    /// them all.
    /// </summary>
    private Component[] tweeners;

    private bool isMail;
    /// <summary>
    /// True from OpenResult or SetBoxAnimation until EnableCollider clears it; while it is true and
    /// the box animation is playing, a tap skips instead of granting.
    /// </summary>
    private bool enableSkip;

    private void Awake()
    {
        tweeners = gameObject.GetComponentsInChildren(typeof(UITweener), true);

        // Fills the two fixed labels from localized login text once, when the object wakes.
        celebLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(9);
        touchLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetLogin(10);
    }

    private void StarInit()
    {
        // Hides all star sprites so that a rating with fewer stars than the previous result leaves
        // no stale stars visible.
        for (int i = 0; i < starSprites.Length; i++)
        {
            starSprites[i].gameObject.SetActive(false);
        }
    }

    private void SetAbleSkip()
    {
        // Invoked 0.5 s after SetResult, so taps in the first half second of a new result are
        // ignored.
        collider.enabled = true;
    }

    private void SetResult()
    {
        // OpenResult calls this with index 0, so results.items must hold at least one entry;
        // CloseResult only calls it after checking Count.
        getID = results.items[currentResultIndex].gacha_get_id;
        getCount = results.items[currentResultIndex].gacha_get_value;
        // Keeps the text before the first '(' (a name with no '(' is kept whole); most views then
        // overwrite it with a localized name.
        getName = results.items[currentResultIndex].gacha_get_name.Split('(')[0];
        getrIndex = results.items[currentResultIndex].gacha_get_index;

        // Collider goes off at once and comes back on through SetAbleSkip after 0.5 s.
        collider.enabled = false;
        Invoke("SetAbleSkip", 0.5f);

        // ID ranges pick the view: below 200 rod, 200–299 line, 300–399 lure, 400–499 item,
        // 500–999 currency. An ID of 1000 or more matches none, so the object is shown with
        // whatever the previous entry left.
        if (getID < 200)
        {
            SetResultByRod();
        }
        else if (getID < 300)
        {
            SetResultByLine();
        }
        else if (getID < 400)
        {
            SetResultByLure();
        }
        else if (getID < 500)
        {
            SetResultByItem();
        }
        else if (getID < 1000)
        {
            SetResultByCurrency();
        }

        gameObject.SetActive(true);
    }

    private void SetResultByRod()
    {
        // Sends OnClick down the rod branch.
        currentGetEquip = EQUIP_TYPE.ROD;

        // Special, special-5 and bonus boxes use texture 2, normal boxes use texture 1, and
        // present-point boxes use texture 0 with the Light animation. A gacha type not listed
        // leaves texture and animation unchanged. Equipment otherwise uses Heavy_S, which shows
        // specialResult.
        switch (GotchaUI.Instance.currentGotchaType)
        {
            case GotchaUI.GOTCHA_TYPE.SPECIAL:
            case GotchaUI.GOTCHA_TYPE.SPECIAL5:
            case GotchaUI.GOTCHA_TYPE.BONUS:
                SetBoxTexture(2);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.NORMAL:
            case GotchaUI.GOTCHA_TYPE.NORMAL10:
                SetBoxTexture(1);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.PRESENTPOINT:
                SetBoxTexture(0);
                SetBoxAnimation(BOX_ANIMATION.Light);
                break;
        }

        SetEnableEquipInfo(true);
        SetEnableItemInfo(false);

        RawRodData data = GlobalData.Instance().GetRodDataOriginal(getID);

        // Spawns the rod model under rodSpot from the asset bundle path in the rod's raw data;
        // CloseResult destroys it through ClearChild.
        GameObject rod = NGUITools.AddChild(rodSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Rod_prefab/", data.abPrefabPath));

        rod.name = data.prefabName;
        rod.AddComponent<TempAniFramePause>();

        // Sets the layer on the root and on all children, so the whole model is drawn on the layer
        // rodSpot uses.
        rod.layer = rodSpot.gameObject.layer;
        NGUITools.SetChildLayer(rod.transform, rodSpot.gameObject.layer);

        getName = RF2UI_Control.instance().m_UI_SystemFont.GetRodName(getID);

        equipName.text = getName;
        // Grade text is parsed to an int and used as an index into gradeIcon.
        equipGrade.spriteName = gradeIcon[int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGrade(getID))];

        // InvariantCulture makes '.' the decimal separator whatever the device locale, so a rating
        // like 3.5 parses the same everywhere.
        float totalStarCount = float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetRodGradeStar(getID), CultureInfo.InvariantCulture);

        StarInit();

        // Shows up to five stars: a full star for each whole step, then one half star if the
        // rating has a fraction. For 3.5, stars 1–3 are full; at i = 4, 35 % 10 = 5, so star 4 is
        // half and the loop stops. For 3.0 the check gives 0 and only three stars show, and for 5
        // all five are full. starSprites needs at least five entries.
        for (int i = 1; i < 6; i++)
        {
            if (i <= totalStarCount)
            {
                starSprites[i - 1].gameObject.SetActive(true);
                starSprites[i - 1].spriteName = starSprite[0];
            }
            else
            {
                // Any fraction counts: 3.25 gives 32.5 % 10 = 2.5, which also shows a half star.
                if ((totalStarCount * 10) % 10 != 0)
                {
                    starSprites[i - 1].gameObject.SetActive(true);
                    starSprites[i - 1].spriteName = starSprite[1];
                }

                break;
            }
        }

        getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetRod");
    }

    private void SetResultByLine()
    {
        // Same flow as the rod view, using line data, the line prefab folder and the line grade
        // texts.
        currentGetEquip = EQUIP_TYPE.LINE;

        switch (GotchaUI.Instance.currentGotchaType)
        {
            case GotchaUI.GOTCHA_TYPE.SPECIAL:
            case GotchaUI.GOTCHA_TYPE.SPECIAL5:
            case GotchaUI.GOTCHA_TYPE.BONUS:
                SetBoxTexture(2);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.NORMAL:
            case GotchaUI.GOTCHA_TYPE.NORMAL10:
                SetBoxTexture(1);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.PRESENTPOINT:
                SetBoxTexture(0);
                SetBoxAnimation(BOX_ANIMATION.Light);
                break;
        }

        SetEnableEquipInfo(true);
        SetEnableItemInfo(false);

        RawLineData data = GlobalData.Instance().GetLineDataOriginal(getID);
        GameObject line = NGUITools.AddChild(lineSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Fishline_prefab/", data.abPrefabPath));

        line.name = data.prefabName;
        line.transform.parent = lineSpot;

        line.layer = lineSpot.gameObject.layer;
        NGUITools.SetChildLayer(line.transform, lineSpot.gameObject.layer);

        getName = RF2UI_Control.instance().m_UI_SystemFont.GetLineName(getID);

        equipName.text = getName;
        equipGrade.spriteName = gradeIcon[int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGrade(getID))];

        float totalStarCount = float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLineGradeStar(getID), CultureInfo.InvariantCulture);

        StarInit();

        for (int i = 1; i < 6; i++)
        {
            if (i <= totalStarCount)
            {
                starSprites[i - 1].gameObject.SetActive(true);
                starSprites[i - 1].spriteName = starSprite[0];
            }
            else
            {
                if ((totalStarCount * 10) % 10 != 0)
                {
                    starSprites[i - 1].gameObject.SetActive(true);
                    starSprites[i - 1].spriteName = starSprite[1];
                }

                break;
            }
        }

        getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetLine");
    }

    private void SetResultByLure()
    {
        // Same box, name, grade and star steps as the rod view; the lure also gets a pose from its
        // data and a count label.
        currentGetEquip = EQUIP_TYPE.LURE;

        switch (GotchaUI.Instance.currentGotchaType)
        {
            case GotchaUI.GOTCHA_TYPE.SPECIAL:
            case GotchaUI.GOTCHA_TYPE.SPECIAL5:
            case GotchaUI.GOTCHA_TYPE.BONUS:
                SetBoxTexture(2);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.NORMAL:
            case GotchaUI.GOTCHA_TYPE.NORMAL10:
                SetBoxTexture(1);
                SetBoxAnimation(BOX_ANIMATION.Heavy_S);
                break;

            case GotchaUI.GOTCHA_TYPE.PRESENTPOINT:
                SetBoxTexture(0);
                SetBoxAnimation(BOX_ANIMATION.Light);
                break;
        }

        SetEnableEquipInfo(true);
        SetEnableItemInfo(false);

        RawLureData data = GlobalData.Instance().GetLureDataOriginal(getID);

        // Rotation, position and scale of lureSpot come from each lure's raw data before the model
        // is added, so the model takes on that pose.
        lureSpot.localRotation = Quaternion.Euler(16f, 237f, data.lRotation);
        lureSpot.localPosition = data.lPosition;
        lureSpot.localScale = Vector3.one * data.lScale;

        GameObject lure = NGUITools.AddChild(lureSpot.gameObject, AssetBundleMgr.LoadAsset<GameObject>("Assets/AB_Prefab/Lure_prefab/", data.abPrefabPath));

        lure.name = data.prefabName;

        lure.layer = lureSpot.gameObject.layer;
        NGUITools.SetChildLayer(lure.transform, lureSpot.gameObject.layer);

        // The lure's particle script, when present, is disabled and its effects are hidden while
        // the box opens; EnableCollider turns the script back on.
        lureEffect = lure.GetComponent<VFX_LureParticle>();

        if (lureEffect != null)
        {
            lureEffect.enabled = false;

            lureEffect._isBattle = false;

            lureEffect._LureElectric_EFF.gameObject.SetActive(false);
            lureEffect._LureSmoke_EFF.gameObject.SetActive(false);
            lureEffect._LureSmokeSmall_EFF.gameObject.SetActive(false);
        }

        // Kinematic with no gravity, so the physics body stays where lureSpot places it.
        if (lure.rigidbody != null)
        {
            lure.rigidbody.useGravity = false;
            lure.rigidbody.isKinematic = true;
        }

        getName = RF2UI_Control.instance().m_UI_SystemFont.GetLureName(getID);

        equipName.text = getName;
        equipGrade.spriteName = gradeIcon[int.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGrade(getID))];

        float totalStarCount = float.Parse(RF2UI_Control.instance().m_UI_SystemFont.GetLureGradeStar(getID), CultureInfo.InvariantCulture);

        StarInit();

        for (int i = 1; i < 6; i++)
        {
            if (i <= totalStarCount)
            {
                starSprites[i - 1].gameObject.SetActive(true);
                starSprites[i - 1].spriteName = starSprite[0];
            }
            else
            {
                if ((totalStarCount * 10) % 10 != 0)
                {
                    starSprites[i - 1].gameObject.SetActive(true);
                    starSprites[i - 1].spriteName = starSprite[1];
                }

                break;
            }
        }

        getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetLure");

        // SetEnableItemInfo(false) hid this label above; lures turn it back on to show how many
        // were won.
        itemCountLabel.gameObject.SetActive(true);
        // The localized format text receives getCount as its first argument.
        itemCountLabel.text = string.Format(RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GaeCount"), getCount);
    }

    /// <summary>
    /// Maps a consumable or currency ID to an icon name by its fixed position in itemSprite; for
    /// example, 900 maps to ico_big_coin and 901 to ico_big_bucks. Any other ID gets an empty
    /// sprite name.
    /// </summary>
    private string GetItemIcon(int iid)
    {
        if (iid == 408) return itemSprite[4];
        else if (iid == 409) return itemSprite[5];
        else if (iid == 410) return itemSprite[6];
        else if (iid == 419) return itemSprite[7];
        else if (iid == 900) return itemSprite[1];
        else if (iid == 901) return itemSprite[0];
        else if (iid == 902) return itemSprite[2];
        else if (iid == 903) return itemSprite[3];
        else if (iid == 417) return itemSprite[9];
        else if (iid == 418) return itemSprite[10];
        else return string.Empty;
    }

    private void SetResultByItem()
    {
        // NONE sends OnClick down the direct-grant branch.
        currentGetEquip = EQUIP_TYPE.NONE;

        switch (GotchaUI.Instance.currentGotchaType)
        {
            case GotchaUI.GOTCHA_TYPE.SPECIAL:
            case GotchaUI.GOTCHA_TYPE.SPECIAL5:
            case GotchaUI.GOTCHA_TYPE.BONUS:
                SetBoxTexture(2);
                // Items and currency use Heavy, which keeps normalResult shown rather than
                // specialResult.
                SetBoxAnimation(BOX_ANIMATION.Heavy);
                break;

            case GotchaUI.GOTCHA_TYPE.NORMAL:
            case GotchaUI.GOTCHA_TYPE.NORMAL10:
                SetBoxTexture(1);
                SetBoxAnimation(BOX_ANIMATION.Heavy);
                break;

            case GotchaUI.GOTCHA_TYPE.PRESENTPOINT:
                SetBoxTexture(0);
                SetBoxAnimation(BOX_ANIMATION.Light);
                break;
        }

        SetEnableEquipInfo(false);
        SetEnableItemInfo(true);

        itemIcon.spriteName = GetItemIcon(getID);
        itemIcon.MakePixelPerfect();

        // For ID 419 the count goes into the name format and is then set to 1. The count label
        // therefore shows 1, and OnClick's 419 branch grants nothing further.
        if (getID == 419)
        {
            getName = string.Format(RF2UI_Control.instance().m_UI_SystemFont.GetConsumName(getID), getCount);
            getCount = 1;
        }
        else
        {
            getName = RF2UI_Control.instance().m_UI_SystemFont.GetConsumName(getID);
        }

        itemName.text = getName;
        itemCountLabel.text = string.Format(RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GaeCount"), getCount);

        // Only 408–410 and 417–419 set getLabel; any other item ID keeps the text left by the
        // previous result.
        switch (getID)
        {
            case 408:
            case 409:
            case 410:
                getLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(3);
                break;

            case 417:
            case 418:
            case 419:
                getLabel.text = RF2UI_Control.instance().m_UI_SystemFont.GetReady_Prepare(4);
                break;
        }
    }

    private void SetResultByCurrency()
    {
        currentGetEquip = EQUIP_TYPE.NONE;

        switch (GotchaUI.Instance.currentGotchaType)
        {
            case GotchaUI.GOTCHA_TYPE.SPECIAL:
            case GotchaUI.GOTCHA_TYPE.SPECIAL5:
            case GotchaUI.GOTCHA_TYPE.BONUS:
                SetBoxTexture(2);
                SetBoxAnimation(BOX_ANIMATION.Heavy);
                break;

            case GotchaUI.GOTCHA_TYPE.NORMAL:
            case GotchaUI.GOTCHA_TYPE.NORMAL10:
                SetBoxTexture(1);
                SetBoxAnimation(BOX_ANIMATION.Heavy);
                break;

            case GotchaUI.GOTCHA_TYPE.PRESENTPOINT:
                SetBoxTexture(0);
                SetBoxAnimation(BOX_ANIMATION.Light);
                break;
        }

        SetEnableEquipInfo(false);
        SetEnableItemInfo(true);

        itemIcon.spriteName = GetItemIcon(getID);
        itemIcon.MakePixelPerfect();

        // Only 900–903 get a localized name and label; other IDs from 500 to 999 keep the server
        // name and the previous getLabel text.
        if (getID == 900)
        {
            getName = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(14);
            getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetCoin");
        }
        else if (getID == 901)
        {
            getName = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(13);
            getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetBucks");
        }
        else if (getID == 902)
        {
            getName = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(15);
            getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetEnergy");
        }
        else if (getID == 903)
        {
            getName = RF2UI_Control.instance().m_UI_SystemFont.GetPlayerInfo(20);
            getLabel.text = RF2UI_Control.instance().m_SourceTextData.GetGotchaTime("GotchaGetPP");
        }

        itemName.text = getName;
        // Currency shows the bare number rather than the GaeCount format used for items and lures.
        itemCountLabel.text = getCount.ToString();
    }

    /// <summary>
    /// Starts a new run of results by resetting to the first entry and showing it. isMail decides
    /// whether CloseResult returns to the inbox after the last entry.
    /// </summary>
    public void OpenResult(GotchaResultInner results, bool isMail)
    {
        currentResultIndex = 0;

        this.results = results;
        this.isMail = isMail;

        enableSkip = true;

        SetResult();
    }

    /// <summary>
    /// Tears down the entry on show, then either shows the next entry or, after the last one,
    /// finishes the run.
    /// </summary>
    public void CloseResult()
    {
        bEquip = false;
        bPopup = false;

        lureEffect = null;

        // Destroys any model spawned under the three spots, whichever view was used.
        ClearChild(lureSpot);
        ClearChild(rodSpot);
        ClearChild(lineSpot);

        specialResult.SetActive(false);
        normalResult.SetActive(false);

        gameObject.SetActive(false);

        // results is null after the last entry, so a further call goes straight to the mail and
        // help checks.
        if (results != null)
        {
            currentResultIndex++;

            // Returns early while entries remain, so the inbox and help steps below run once,
            // after the final entry. With three items, the first two calls show entries 1 and 2,
            // and the third call sets results to null.
            if (results.items.Count > currentResultIndex)
            {
                SetResult();
                return;
            }
            else
            {
                results = null;
            }
        }

        // A run opened from mail reopens the inbox panel and closes the gacha UI. Otherwise, if
        // help talk 20 is playing, the help flow moves to its next talk.
        if (isMail)
        {
            isMail = false;
            RF2UI_Control.instance().firend_Manager.ShowInBox_Panel(true);
            GotchaUI.Instance.CloseGotchaUI();
        }
        else if (HelpMgr.Instance().CheckPlayingTalk(20))
        {
            HelpMgr.Instance().NextTalk();
        }
    }

    /// <summary>
    /// Shows or hides the star row, equipment name and grade icon together.
    /// </summary>
    private void SetEnableEquipInfo(bool value)
    {
        starSpot.SetActive(value);
        equipName.gameObject.SetActive(value);
        equipGrade.gameObject.SetActive(value);
    }

    /// <summary>
    /// Toggles the item name, the count label and the icon's parent, so the icon's container hides
    /// along with it.
    /// </summary>
    private void SetEnableItemInfo(bool value)
    {
        itemName.gameObject.SetActive(value);
        itemCountLabel.gameObject.SetActive(value);
        itemIcon.parent.gameObject.SetActive(value);
    }

    /// <summary>
    /// Loads the box texture by name and assigns it to both box halves. Renderer.material gives
    /// each renderer its own material instance, so the shared material asset is not changed.
    /// </summary>
    private void SetBoxTexture(int index)
    {
        Texture2D texture = AssetBundleMgr.LoadAsset<Texture2D>("Assets/AB_Prefab/UI/", boxTexture[index]);

        boxBottomRenderer.material.mainTexture = texture;
        boxTopRenderer.material.mainTexture = texture;
    }

    /// <summary>
    /// Destroys children from index 0 until none remain. This relies on NGUITools.Destroy detaching
    /// the child at once; otherwise childCount would never fall.
    /// </summary>
    public static void ClearChild(Transform trans)
    {
        while (trans.childCount > 0)
        {
            NGUITools.Destroy(trans.GetChild(0).gameObject);
        }
    }

    /// <summary>
    /// ROD, LINE and LURE are paired with the type codes 0, 1 and 2 that OnClick and OnYes pass to
    /// Equip_List_Add and Equip_change.
    /// </summary>
    private enum EQUIP_TYPE
    {
        NONE = 0,
        ROD,
        LINE,
        LURE,
    }

    /// <summary>
    /// Member names are passed to boxAnimation as clip names through ToString, so each name must
    /// match a clip on that Animation.
    /// </summary>
    private enum BOX_ANIMATION
    {
        Light = 0,
        Heavy,
        Heavy_S,
    }

    /// <summary>
    /// Plays the box clip and times the result FX to it. Light waits lightFXDelay (3 s by default),
    /// Heavy waits heavyFXDelay (2.8 s) and Heavy_S waits heavySFXDelay (4.3 s). Only Heavy_S shows
    /// specialResult instead of normalResult.
    /// </summary>
    private void SetBoxAnimation(BOX_ANIMATION anim)
    {
        currentBoxAnimation = anim;

        // Re-arms skipping for the new entry.
        enableSkip = true;

        boxAnimation.Play(anim.ToString());

        switch (anim)
        {
            case BOX_ANIMATION.Light:
                fxAlphaTween.delay = lightFXDelay;
                fxScaleTween.delay = lightFXDelay;

                specialResult.SetActive(false);
                normalResult.SetActive(true);
                break;

            case BOX_ANIMATION.Heavy:
                fxAlphaTween.delay = heavyFXDelay;
                fxScaleTween.delay = heavyFXDelay;

                specialResult.SetActive(false);
                normalResult.SetActive(true);
                break;

            case BOX_ANIMATION.Heavy_S:
                fxAlphaTween.delay = heavySFXDelay;
                fxScaleTween.delay = heavySFXDelay;

                specialResult.SetActive(true);
                normalResult.SetActive(false);
                break;
        }

        // resultEffect starts with the same delay as the FX tweens.
        resultEffect.delay = fxAlphaTween.delay;
    }

    /// <summary>
    /// Upgrades the owned rod or line matching getID and shows a message with the value before and
    /// after, read on either side of Upgrade(). For a lure or NONE it only sets bPopup.
    /// </summary>
    public void SetUpgradePopup()
    {
        switch (currentGetEquip)
        {
            case EQUIP_TYPE.ROD:
                RodData rodData = Player.Instance().Inventory.GetRodDataFromID(getID);

                // Power is cast to int before and after, so fractional gains show as whole
                // numbers.
                int powerBefore = (int)rodData.power;

                rodData.Upgrade();

                int powerAfter = (int)rodData.power;

                string rodPopupText = System.String.Format(PopupManager.Instance().GetPopupMessage(113), getName, powerBefore, powerAfter);

                RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_OK, rodPopupText);
                break;

            case EQUIP_TYPE.LINE:
                LineData lineData = Player.Instance().Inventory.GetLineDataFromID(getID);

                float tensionBefore = (float)lineData.tension;

                lineData.Upgrade();

                float tensionAfter = (float)lineData.tension;

                string linePopupText = System.String.Format(PopupManager.Instance().GetPopupMessage(115), getName, tensionBefore, tensionAfter);
                RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_OK, linePopupText);
                break;
        }

        // Marks a popup as open; bEquip stays false, so OnYes only closes the result.
        bPopup = true;
    }

    /// <summary>
    /// Forces the opening to its end state. The clip is set to normalized time 1, sampled so the
    /// box takes its final pose, and stopped. Particles and sound stop, the star effect is
    /// cancelled, the result effect plays at once, and every tweener jumps to its end.
    /// </summary>
    private void Skip()
    {
        boxAnimation[currentBoxAnimation.ToString()].normalizedTime = 1;
        boxAnimation.Play(currentBoxAnimation.ToString());
        boxAnimation.Sample();
        boxAnimation.Stop();

        //Stop Particle
        for (int i = 0; i < particles.Length; i++)
        {
            particles[i].Stop();
        }

        //Stop Sound
        SoundManager.Instance().StopSnd();

        //Skip Effect
        starEffect.Cancel = true;
        resultEffect.PlayNow();

        //Skip Tweener
        for (int i = 0; i < tweeners.Length; i++)
        {
            ((UITweener)tweeners[i]).Skip();
        }
    }

    /// <summary>
    /// Tap handler for this object's collider. The collider is turned off first so one tap acts
    /// only once. A tap during the box animation skips it, and a tap after that grants the entry.
    /// </summary>
    private void OnClick()
    {
        collider.enabled = false;

        if (boxAnimation.isPlaying && enableSkip)
        {
            Skip();
            return;
        }

        // Items and currency go straight to the player and the result closes. Equipment may
        // instead open an upgrade effect or a popup, which leaves the result open.
        switch (currentGetEquip)
        {
            case EQUIP_TYPE.NONE:
                if (getID == 900)
                {
                    Player.Instance().Coins += getCount;
                }
                else if (getID == 901)
                {
                    Player.Instance().Bucks += getCount;
                }
                else if (getID == 902)
                {
                    Player.Instance().Energy += getCount;
                }
                else if (getID == 903)
                {
                    // Friend points are set to the new total through the friend manager, then the
                    // gacha UI refreshes its present-point display.
                    int point = Player.Instance().FriendPoint + getCount;
                    RF2UI_Control.instance().firend_Manager.SetFriendship_Point(point);
                    GotchaUI.Instance.SetPresentPoint();
                }
                else if (getID == 417)
                {
                    Player.Instance().QuickItemCount417 += getCount;
                }
                else if (getID == 418)
                {
                    Player.Instance().QuickItemCount418 += getCount;
                }
                else if (getID == 419)
                {
                    //Do nothing
                }
                else
                {
                    // Any other item ID goes through AddItem with the won count.
                    Player.Instance().AddItem(getID, getCount);
                }

                CloseResult();
                break;

            case EQUIP_TYPE.ROD:
                // If the player already owns this rod, it is upgraded when possible, shown through
                // rodUpgradeFX; otherwise the duplicate is converted into coins.
                if (Player.Instance().Inventory.IsExistRod(getID))
                {
                    RodData data = Player.Instance().Inventory.GetRodDataFromID(getID);

                    if (data.CanUpgrade())
                    {
                        rodUpgradeFX.SetActive(true);
                    }
                    else
                    {
                        // The refund is a quarter of the rod's coin value, truncated: 1000 coins
                        // gives 250, and 999 gives 249 (249.75 cut down).
                        int coins = (int)(data.coins * 0.25f);
                        Player.Instance().Coins += coins;

                        string text = String.Format(PopupManager.Instance().GetPopupMessage(114), getName, coins);

                        RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_OK, text);

                        bPopup = true;
                    }
                }
                else
                {
                    // A new rod is registered with type code 0, its ID and server index getrIndex
                    // before it is added to the player.
                    RF2UI_Control.instance().facebook_json.Equip_List_Add(0, getID, getrIndex, 0);

                    RodData data = GlobalData.Instance().GetRodDataFromID(getID);

                    Player.Instance().AddRodData(data);

                    // Offers to equip the new rod only if its whole-number power is higher than
                    // the selected rod's; otherwise the result closes without asking.
                    if ((int)data.power > (int)Player.Instance().GetSelectRodData().power)
                    {
                        string text = PopupManager.Instance().GetPopupMessage(102);

                        bEquip = true;

                        RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, text);

                        bPopup = true;
                    }
                    else
                    {
                        CloseResult();
                    }
                }
                break;

            case EQUIP_TYPE.LINE:
                // Same handling as rods, with type code 1 and tension compared as floats without
                // truncation.
                if (Player.Instance().Inventory.IsExistLine(getID))
                {
                    LineData data = Player.Instance().Inventory.GetLineDataFromID(getID);

                    if (data.CanUpgrade())
                    {
                        lineUpgradeFX.SetActive(true);
                    }
                    else
                    {
                        int coins = (int)(data.coins * 0.25f);
                        Player.Instance().Coins += coins;

                        string text = String.Format(PopupManager.Instance().GetPopupMessage(114), getName, coins);

                        RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_OK, text);

                        bPopup = true;
                    }
                }
                else
                {
                    RF2UI_Control.instance().facebook_json.Equip_List_Add(1, getID, getrIndex, 0);

                    LineData data = GlobalData.Instance().GetLineDataFromID(getID);

                    Player.Instance().AddLineData(data);

                    if (data.tension > Player.Instance().GetSelectLineData().tension)
                    {
                        bEquip = true;

                        string text = PopupManager.Instance().GetPopupMessage(103);
                        RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, text);

                        bPopup = true;
                    }
                    else
                    {
                        CloseResult();
                    }
                }
                break;

            case EQUIP_TYPE.LURE:
                // A null result means the player has none of this lure yet.
                LureData lureData = Player.Instance().Inventory.GetLureDataFromID(getID);

                if (lureData == null)
                {
                    // A new lure is registered with type code 2 and the won count, then re-read
                    // after AddLure so its grade can be compared with the selected lure's.
                    RF2UI_Control.instance().facebook_json.Equip_List_Add(2, getID, getrIndex, getCount);

                    Player.Instance().AddLure(getID, getCount);

                    lureData = Player.Instance().Inventory.GetLureDataFromID(getID);

                    if (lureData.LureGrade > Player.Instance().GetSelectLureData().LureGrade)
                    {
                        bEquip = true;
                        string text = PopupManager.Instance().GetPopupMessage(104);
                        RF2UI_Control.instance().popup_control.ShowGeneralPopup(RF2UI_Popup_Control.PopupType.PB_YESNO, text);

                        bPopup = true;
                    }
                    else
                    {
                        CloseResult();
                    }
                }
                else
                {
                    // An owned lure just gains getCount more, with no equip prompt.
                    Player.Instance().AddLure(getID, getCount);
                    CloseResult();
                }
                break;
        }
    }

    /// <summary>
    /// Ends the skip window, clears GotchaUI.waitPacket and lets taps through; for a lure it also
    /// turns the particle script back on.
    /// </summary>
    public void EnableCollider()
    {
        enableSkip = false;
        GotchaUI.Instance.waitPacket = false;
        collider.enabled = true;

        switch (currentGetEquip)
        {
            case EQUIP_TYPE.LURE:
                if (lureEffect != null)
                {
                    lureEffect.enabled = true;
                }
                break;
        }
    }

    /// <summary>
    /// Answer handler for the result's popup. It equips only when the popup was the equip prompt
    /// (bPopup and bEquip) and the answer was yes. In every case the result then closes and moves
    /// on to the next entry.
    /// </summary>
    public void OnYes(bool bYes)
    {
        if (bPopup && bEquip && bYes)
        {
            switch (currentGetEquip)
            {
                case EQUIP_TYPE.ROD:

                    // Searches the cached result_Json_5002 rod list for entries whose rID equals
                    // getID and requests an equip change with their rIndex; each match sends its
                    // own request.
                    for (int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod.Length; i++)
                    {
                        if (RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rID == getID)
                        {
                            // rIndex is turned into text and parsed back as a long for
                            // Equip_change.
                            RF2UI_Control.instance().facebook_json.Equip_change(0, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_rod[i].rIndex.ToString()));
                        }
                    }
                    break;

                case EQUIP_TYPE.LINE:
                    for (int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_line.Length; i++)
                    {
                        if (RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rID == getID)
                        {
                            RF2UI_Control.instance().facebook_json.Equip_change(1, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_line[i].rIndex.ToString()));
                        }
                    }
                    break;

                case EQUIP_TYPE.LURE:
                    for (int i = 0; i < RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure.Length; i++)
                    {
                        if (RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rID == getID)
                        {
                            RF2UI_Control.instance().facebook_json.Equip_change(2, long.Parse(RF2UI_Control.instance().facebook_json.result_Json_5002.data_lure[i].rIndex.ToString()));
                        }
                    }
                    break;
            }
        }

        CloseResult();
    }
}
