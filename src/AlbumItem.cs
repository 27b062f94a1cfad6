using UnityEngine;

/// <summary>
/// One row of the fish album list (FishAlbum_Panel.mScrollView). Rows are recycled, so
/// ChangeInfo refills a row for whatever fish index it now shows. Tapping a row selects it in the
/// panel.
/// </summary>
public class AlbumItem : MonoBehaviour
{
	public UILabel labName;
	public UILabel labCount;
	public GameObject goSelect;
	public GameObject goComplete;

	private int m_iIndex;
	private FishAlbum_Panel m_AlbumPanel;

	public void ChangeInfo(int index, RawFishData tRawFishData, int tCatchCount, int tGoalCount, FishAlbum_Panel albumPanel, int m_iCurrentIndex)
	{
		m_iIndex = index;
		m_AlbumPanel = albumPanel;

		labName.text = tRawFishData.Fishname;
		SetCount(tCatchCount, tGoalCount);
		SelectedItem(m_iCurrentIndex);
	}

	/// <summary>
	/// Only the row of the rewarded fish changes: its count is redrawn against the new goal.
	/// </summary>
	public void GerReward(int rewardItemIndex, int tCatchCount, int tGoalCount, int m_iCurrentIndex)
	{
		if (rewardItemIndex != m_iIndex)
			return;

		SetCount(tCatchCount, tGoalCount);
		SelectedItem(m_iCurrentIndex);
	}

	public void SelectedItem(int index)
	{
		goSelect.SetActive(index == m_iIndex);
	}

	public void OnClickItem()
	{
		m_AlbumPanel.SelectItem(m_iIndex);
	}

	void SetCount(int tCatchCount, int tGoalCount)
	{
		labCount.text = tCatchCount.ToString() + "/" + tGoalCount.ToString();
		goComplete.SetActive(tCatchCount >= tGoalCount);
	}
}
