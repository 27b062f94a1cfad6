using UnityEngine;

public class SelectMap_normalMode : MonoBehaviour {
	public UILabel Label_selectMap_normalMode;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sets the normal-mode label from select-map entry 0; needs the label assigned.
	/// </summary>
	public void ChangeLang_normalMode(){
		Label_selectMap_normalMode.text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(0);
	}
}
