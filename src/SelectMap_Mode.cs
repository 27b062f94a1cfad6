using UnityEngine;

public class SelectMap_Mode : MonoBehaviour {
	public UILabel Label_selectMap_Mode;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sets the mode label from select-map entry 3; needs the label assigned first.
	/// </summary>
	public void ChangeLang_SelectMap_Mode(){
		Label_selectMap_Mode.text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(3);
	}
}
