/*
 * Shows one popup window at a time and passes its button result back to callers by polling. The
 * four-argument ShowPopup builds a window from popupPrefab, fills in text from a message table for
 * the current language, and sets bEnable. Update then destroys the window through DestroyPopup
 * once result reaches 1 or more. CheckResult returns 0 while a popup is up; after that it returns
 * the stored result once and resets it to -1. The three-argument ShowPopup instead hands the
 * message to a separate popup controller, and only when Support.B_GLU is set.
 */
using UnityEngine;

public class PopupManager : MonoBehaviour
{
	public GameObject popupPrefab;

	[HideInInspector] public int result = -1;

	[HideInInspector]
	public int countNumber;

	[HideInInspector]
	public int maxNumber;

	[HideInInspector]
	public int costValue;

	System.Collections.Generic.Dictionary<string,object> dicPopup;
	int loadedPopupLan;

	PopupWindowUI popup;

	bool bEnable = false;

	private static PopupManager inst = null;
	public static PopupManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(PopupManager)) as PopupManager;
		}
		return inst;
	}

	public bool Enabled
	{
		get { return bEnable; }
	}

	void Awake()
	{
		loadedPopupLan = -1;
	}

	void Update()
	{
		if(bEnable)
		{
			if (result < 1)
				return;
			DestroyPopup();
		}
	}

	public string GetPopupMessage(int msgNum)
	{
		// The table is reloaded only when GlobalData.AppLanguage differs from the language last
		// loaded. Awake starts loadedPopupLan at -1, so the first call loads unless AppLanguage is
		// also -1. Message 0 is read from key "1", and message 4 from key "5".
		if (loadedPopupLan != GlobalData.AppLanguage)
		{
			dicPopup = FileIO.Instance().loadJsonData("Data/Popup/");
			loadedPopupLan = GlobalData.AppLanguage;
		}
		return dicPopup[(msgNum+1).ToString()].ToString();
	}

	public void ShowPopup(PopupWindowUI.WindowType winType, PopupWindowUI.ButtonType btnType, int msgNum)
	{
		if(Support.B_GLU) {
			bEnable = true;			
			if(btnType == PopupWindowUI.ButtonType.PB_OK || btnType == PopupWindowUI.ButtonType.PB_YES)	
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(msgNum, RF2UI_Popup_Control.PopupType.PB_OK);
			else 
				RF2UI_Control.instance().popup_control.ShowGeneralPopup(msgNum, RF2UI_Popup_Control.PopupType.PB_YESNO);
		}
	}

	public void ShowPopup(PopupWindowUI.WindowType winType, PopupWindowUI.ButtonType btnType, int msgNum, string replace)
	{
		GameObject obj = Instantiate(popupPrefab) as GameObject;
		popup = obj.GetComponent<PopupWindowUI>();
		popup.popupManager = this;
		popup.SetPopupType(winType);
		popup.SetButton(btnType);
		// Reads the message through GetPopupMessage, which loads the table and shifts the key.
		string str = GetPopupMessage(msgNum);
		popup.SetMessage(str, replace);
		bEnable = true;
	}

	public void DestroyPopup()
	{
		if(popup != null) 
		{
			TouchManager.DeleteObject(popup);
			Destroy(popup.gameObject);
			popup = null;
		}

		GlobalData.Instance().PopReturn = false;
		bEnable = false;
	}

	public int CheckResult()
	{
		if(bEnable) return 0;
		int result_temp = result;
		result = -1;
		return result_temp;
	}
}
