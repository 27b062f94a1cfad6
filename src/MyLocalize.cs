/*
 * Sets its UILabel's text from a text key once the system font data has finished loading, and
 * again whenever the app language changes. Update polls each frame: first it waits for loading,
 * then it compares the stored language with GlobalData.AppLanguage.
 */
using UnityEngine;

public class MyLocalize : MonoBehaviour {

	/// <summary>
	/// Starts at −1 and is updated by setValue, so after setup the text is set again only when the
	/// language changes.
	/// </summary>
	private int mCurrentLanguage = -1;

	private RF2UI_Control mUIControl;
	private bool bIsInit = false;

	private UILabel mLabel;
	public string keyValue;
	public bool isHideEtc = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(bIsInit == false) {
			if(mUIControl == null) {
				mUIControl = RF2UI_Control.instance();
			}

			if(mUIControl.m_UI_SystemFont.bLoadEnd) {
				mLabel = transform.GetComponent<UILabel>();
				setValue();
                bIsInit = true;
			}
		}
		else if(mCurrentLanguage != GlobalData.AppLanguage)
			setValue();
	}

	void setValue() {
		mLabel.text = mUIControl.m_UI_SystemFont.GetStringByKey(keyValue);
		mCurrentLanguage = GlobalData.AppLanguage;
		
		// With isHideEtc set, the text is cleared for every language except the five listed.
		if(isHideEtc) {
			int lang = GlobalData.AppLanguage;
			if( lang==(int)GlobalData.eLanguage.KR ||
				lang==(int)GlobalData.eLanguage.US ||
				lang==(int)GlobalData.eLanguage.TW ||
				lang==(int)GlobalData.eLanguage.CN ||
			    lang==(int)GlobalData.eLanguage.JP ) {}
			else mLabel.text = string.Empty;
		}
	}
}
