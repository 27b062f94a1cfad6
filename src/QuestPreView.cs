using UnityEngine;

/// <summary>
/// The quest box of the battle screen: the map quest of the map being fished and its progress.
/// </summary>
public class QuestPreView : MonoBehaviour {
	public UILabel labQuestDesc;
	public UILabel labCount;

	public void ChangeQuestInfo(int mapIndex, int mapMode){
		labQuestDesc.text = SubQuestItem.GetMapQuestDesc(mapIndex, mapMode);
		labCount.text = Player.Instance().GetMapQuestComplete(mapMode == 1, mapIndex);
	}
}
