using UnityEngine;

public class SelectMap_UnlockRank : MonoBehaviour {
	public UILabel Label_selectMap_UnlockRank;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Uses select-map entry 5, the same text Store_Equip puts on slots 26 and 33.
	/// </summary>
	public void ChangeLang_UnlockRank(){
		Label_selectMap_UnlockRank.text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(5);
	}
}
