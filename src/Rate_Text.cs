/*
 * Fills five rating-prompt labels from m_SourceTextData once per activation.
 */
using UnityEngine;

public class Rate_Text : MonoBehaviour {

	public UILabel[] UI_FontText;
	bool bOnEnable = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Set by OnEnable and cleared here, so the labels refresh on the first Update after each
		// enable; UI_FontText needs at least five entries.
		if(bOnEnable == true)
		{
			bOnEnable = false;
			UI_FontText[0].text = RF2UI_Control.instance().m_SourceTextData.Get_Rate_0();
			UI_FontText[1].text = RF2UI_Control.instance().m_SourceTextData.Get_Rate_1();
			UI_FontText[2].text = RF2UI_Control.instance().m_SourceTextData.Get_Rate_2();
			UI_FontText[3].text = RF2UI_Control.instance().m_SourceTextData.Get_Rate_3();
			UI_FontText[4].text = RF2UI_Control.instance().m_SourceTextData.Get_Rate_4();
		}
	}
	
	void OnEnable()
	{
		bOnEnable = true;
	}		
}
