/*
 * Shows the one child icon that matches a reward ID and writes the reward count in the label.
 */
using UnityEngine;

public class RewardIconMgr : MonoBehaviour {

	public UILabel labRewardCount;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// IDs from 100 to 399 collapse to their hundred, so 257 shows "icon_200". Other IDs are used
	/// as they are, and children with any other name are hidden.
	/// </summary>
	public void SetIcon( int rewardID, int rewardCount )
	{
		int id = rewardID;
		if(id>=100 && id<200)
			id = 100;
		else if(id>=200 && id<300)
			id = 200;
		else if(id>=300 && id<400)
			id = 300;

		int ChildCount = transform.childCount;
		string strName = "icon_" + id.ToString();

		for(int i=0; i<ChildCount; ++i)
		{
			GameObject childGameObject = transform.GetChild(i).gameObject;
			if(childGameObject.name == strName)
			{
				childGameObject.SetActive(true);
			}
			else
			{
				childGameObject.SetActive(false);
			}
		}

		// The check uses the raw rewardID, not the collapsed id.
		if( rewardID == 419 ) //energy time = 419
		{
			labRewardCount.text = rewardCount.ToString()+RF2UI_Control.instance().m_SourceTextData.Get_TimeName(1);
		}
		else
		{
			labRewardCount.text = rewardCount.ToString();
		}
		labRewardCount.gameObject.SetActive( true ); 
	}
}
