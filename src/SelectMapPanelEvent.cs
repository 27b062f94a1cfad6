/*
 * Prepares a select-map panel under the shared UI root. SetParent refreshes the language text of
 * every mode, ready and unlock-rank component, then re-parents the panel under RF2UI_Control's
 * eighth root group. It routes the panel's buttons to RF2UI_Control and finally registers
 * SelectMap_grp there, so other code reaches this panel through it.
 */
using UnityEngine;

public class SelectMapPanelEvent : MonoBehaviour {
	
	public Class_SelectMap_grp SelectMap_grp;
	public SelectMap_exMode[] mSelectMap_exMode;
	public SelectMap_Mode[] mSelectMap_Mode;
	public SelectMap_normalMode[] mSelectMap_normalMode;
	public SelectMap_Ready[] mSelectMap_Ready;
	public SelectMap_UnlockRank mSelectMap_UnlockRank;
	

	public UIButtonMessage[] mSelectmap_btn_grp;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	public void SetParent()
	{		
		
		//Language Change
		for(int i = 0; i<mSelectMap_exMode.Length; i++){
			mSelectMap_exMode[i].ChangeLang_SelectMap_exMode();
		}
		for(int i = 0; i<mSelectMap_Mode.Length; i++){
			mSelectMap_Mode[i].ChangeLang_SelectMap_Mode();
		}
		
		for(int i = 0; i<mSelectMap_normalMode.Length; i++){
			mSelectMap_normalMode[i].ChangeLang_normalMode();
		}
		for(int i = 0; i<mSelectMap_Ready.Length; i++){
			mSelectMap_Ready[i].ChangeLang_Ready();
		}
		mSelectMap_UnlockRank.ChangeLang_UnlockRank();
		
		transform.parent = RF2UI_Control.instance().Root_grp[7].transform;  
		// Position is set to (1,1,1) and the scale is copied from PlayerInfoPoint, so the panel
		// matches that object under the new parent.
		transform.localPosition = Vector3.one;
		transform.localRotation = Quaternion.identity;
		transform.localScale = RF2UI_Control.instance().PlayerInfoPoint.transform.localScale;
		
		for(int i = 0; i< mSelectmap_btn_grp.Length; i++){

			// Each button sends OnClickBTN to the RF2UI_Control object rather than to this panel,
			// so click handling lives there.
			mSelectmap_btn_grp[i].target = RF2UI_Control.instance().gameObject;
			mSelectmap_btn_grp[i].functionName  = "OnClickBTN";
			
		}
		RF2UI_Control.instance().SelectMap_grp = SelectMap_grp;
		
	}

}
