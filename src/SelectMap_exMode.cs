using UnityEngine;

public class SelectMap_exMode : MonoBehaviour {
	public UILabel Label_selectMap_Mode;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sets the extra-mode label from select-map entry 1; needs the label assigned.
	/// </summary>
	public void ChangeLang_SelectMap_exMode(){
		Label_selectMap_Mode.text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(1);
	}
}
