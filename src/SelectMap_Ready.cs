using UnityEngine;

public class SelectMap_Ready : MonoBehaviour {
	public UILabel Label_selectMap_Ready;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Sets the ready caption from select-map entry 4; needs the label assigned.
	/// </summary>
	public void ChangeLang_Ready(){
		Label_selectMap_Ready.text = RF2UI_Control.instance().m_UI_SystemFont.GetSelectMap(4);
	}
}
