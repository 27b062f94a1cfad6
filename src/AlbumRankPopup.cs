using UnityEngine;

/// <summary>
/// Album ranking popup (AB Popup2/AlbumRank) opened by FishAlbum_Panel.OnClickRanking. It lists
/// RF2UI_Control.AlbumRankingList, best first, one row per label set, and the player's own place.
/// </summary>
public class AlbumRankPopup : MonoBehaviour
{
	public UILabel[] labRank;
	public UILabel[] labName;
	public UILabel[] labRecord;

	public UILabel labMyRanking;

	/// <summary>
	/// m_iMyRanking is the 0-based place FishAlbum_Panel found; a negative value hides the line.
	/// </summary>
	public void ShowRanking(int m_iMyRanking)
	{
		RF2UI_Control uiControl = RF2UI_Control.instance();
		int count = (uiControl.AlbumRankingList == null) ? 0 : uiControl.AlbumRankingList.Count;
		string strLbs = uiControl.m_SourceTextData.GetLbs();

		for (int i = 0; i < labRank.Length; i++)
		{
			bool isShow = i < count;
			labRank[i].gameObject.SetActive(isShow);
			labName[i].gameObject.SetActive(isShow);
			labRecord[i].gameObject.SetActive(isShow);
			if (!isShow)
				continue;

			AlbumRankingData data = uiControl.AlbumRankingList[i];
			labRank[i].text = (i + 1).ToString();
			labName[i].text = data.firstname;
			labRecord[i].text = string.Format("{0:f2} " + strLbs, data.fishrecord);
		}

		if (m_iMyRanking >= 0)
		{
			string str = uiControl.m_UI_SystemFont.GetLang_Tournament(7) + " " + uiControl.m_UI_SystemFont.GetLang_Tournament(8);
			labMyRanking.text = str.Replace("#", (m_iMyRanking + 1).ToString());
			labMyRanking.gameObject.SetActive(true);
		}
		else
		{
			labMyRanking.gameObject.SetActive(false);
		}

		gameObject.SetActive(true);
	}

	public void OnClickClose()
	{
		Destroy(gameObject);
	}
}
