using UnityEngine;

/// <summary>
/// One map-quest row of the quest window: the quest of map m_iMapIndex in mode m_iMapMode (0
/// normal, 1 expert) with its progress, reward and go or claim button.
/// </summary>
public class SubQuestItem : MonoBehaviour {
	public UILabel labMapName;
	public UILabel labQuestDesc;
	public UILabel labCount;
	public GameObject[] goRewardIcons;
	public UILabel labRewardCount;
	public GameObject goButtonGo;
	public GameObject goButtonDone;

	private int m_iMapIndex;
	private int m_iMapMode;

	public void SetQuestInfo(int i, int mapMode){
		m_iMapIndex = i;
		m_iMapMode = mapMode;
		ChangeInfo();
	}

	public void ChangeInfo(){
		Player player = Player.Instance();

		labMapName.text = RF2UI_Control.instance().m_SourceTextData.Get_MapName(m_iMapIndex, m_iMapMode);
		labQuestDesc.text = GetMapQuestDesc(m_iMapIndex, m_iMapMode);
		labCount.text = player.GetMapQuestComplete(m_iMapMode == 1, m_iMapIndex);

		int iRewardIndex = player.GetMapQuesRewardKind(m_iMapIndex, m_iMapMode);
		for(int j = 0; j < goRewardIcons.Length; ++j)
			goRewardIcons[j].SetActive(j == iRewardIndex);
		labRewardCount.text = player.GetMapQuestData(m_iMapIndex, 3, m_iMapMode);

		// A quest that has its fish shows the claim button instead of go.
		bool bClear = player.GetMapQuestFishState_Clear(m_iMapIndex, m_iMapMode);
		goButtonDone.SetActive(bClear);
		goButtonGo.SetActive(!bClear);
	}

	/// <summary>
	/// Text of the current quest of the map, keyed by its quest id.
	/// </summary>
	public static string GetMapQuestDesc(int mapIndex, int mapMode){
		string questID = Player.Instance().GetMapQuestData(mapIndex, 0, mapMode);
		UI_SystemFont font = RF2UI_Control.instance().m_UI_SystemFont;
		return (mapMode == 0) ? font.GetNormalQuestDesc(mapIndex, questID) : font.GetExQuestDesc(mapIndex, questID);
	}

	public void OnClickGo(){
		RF2UI_Control.instance().popup_control.ClickGoMapQuest(m_iMapIndex, m_iMapMode);
	}

	public void OnClickDone(){
		RF2UI_Control.instance().popup_control.ReceiveMapQuest(m_iMapIndex, m_iMapMode);
	}
}
