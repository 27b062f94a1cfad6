using System.Collections.Generic;

/// <summary>
/// The fish album quests of the player (4015), sorted by fish id.
/// </summary>
public class AlbumQuestInfo
{
	public List<AlbumQuestData> QuestList = new List<AlbumQuestData>();

	public void ClearList()
	{
		QuestList.Clear();
	}

	public void AddList(AlbumQuestData qData)
	{
		QuestList.Add(qData);
	}

	public void SortList()
	{
		QuestList.Sort(delegate(AlbumQuestData a, AlbumQuestData b) { return a.f_id.CompareTo(b.f_id); });
	}

	/// <summary>
	/// Null when the fish has no quest.
	/// </summary>
	public AlbumQuestData getQuestDataFromID(int fishID)
	{
		for (int i = 0; i < QuestList.Count; i++)
		{
			if (QuestList[i].f_id == fishID)
				return QuestList[i];
		}
		return null;
	}
}
