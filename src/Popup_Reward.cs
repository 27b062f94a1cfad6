/*
 * Refreshes the reward popup's labels on the first frame after each activation.
 */
using UnityEngine;

public class Popup_Reward : MonoBehaviour {

	public UILabel[] UI_FontText;
	
	bool bOnEnable = false;
	// Use this for initialization
	void Start () {
	

	}
	
	// Update is called once per frame
	void Update () {

		// OnEnable only raises the flag; the texts are written here in the next Update, and
		// clearing the flag limits this to once per activation.
		if(bOnEnable == true)
		{
			bOnEnable = false;
			for(int i=0;i<UI_FontText.Length;i++)
			{
				if(UI_FontText[i] != null)
				{
					// Label 2 takes a special-daily string instead of GetPopup_Reward(2); null
					// slots are skipped.
					if(i == 2)
					{
						UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetSpecialDaily(5);
						continue;
					}
					UI_FontText[i].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_Reward(i);
				}
			}			
		}
	}
	
	void OnEnable()
	{
		bOnEnable = true;
	}
}
