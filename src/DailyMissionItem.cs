/*
 * Sets one daily mission row: the reward icon and value, the mission text and the "(done/max)"
 * progress. It also switches the row between three states, not complete, ready to receive and
 * received, by toggling the receive button, complete button and reward groups. SetBgColor sets the
 * star icon and the background tint for complete or not complete.
 */
using UnityEngine;

public class DailyMissionItem : MonoBehaviour {
	public GameObject go_btn_receive_grp;	
	public GameObject go_btn_complete_grp;	
	public UILabel label_progress_value;
	public UILabel Label_Reward_value;
	public UILabel Label_Mission;
	public GameObject go_reward_grp;
	public GameObject go_reward_complete_grp;

	public UISprite sprStarIcon;

	public UISprite sprBg1;
	public UISprite sprBg2;
	
	/// <summary>
	/// Tint used for rows that are not complete; a complete row is white.
	/// </summary>
	Color bgColor = new Color(164.0f/255.0f,219.0f/255.0f,235.0f/255.0f);
	Color bgColor2 = new Color(105.0f/255.0f,205.0f/255.0f,255.0f/255.0f);
	
	public GameObject[] rewardIcon;

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void SetReward(string kind,string rValue){
		
		// kind must parse as an integer; it picks which reward icon to show, and null slots are
		// skipped.
		int iKind = int.Parse(kind);
		for(int i=0; i<rewardIcon.Length; i++){
			if(rewardIcon[i]!=null){
				if(i == iKind){
					rewardIcon[i].SetActive(true);
				}else{
					rewardIcon[i].SetActive(false);
				}
			}		
		}
		
		Label_Reward_value.text = rValue;
	}
	
	public void SetMission(string strMission){
		Label_Mission.text = strMission;
	}
	
	public void SetProgress(int cCount, int mCount){
		
		label_progress_value.text = "(" + cCount +"/" + mCount + ")";
	}
	
	public void SetReceiveReady(){
		go_btn_receive_grp.SetActive(true);
		go_btn_complete_grp.SetActive(false);
		go_reward_grp.SetActive(true);
		go_reward_complete_grp.SetActive(false);
		
		// A receivable row has its button fully opaque and clickable, unlike the half-transparent
		// disabled button in SetNotComplete.
		go_btn_receive_grp.GetComponent<UISprite>().alpha = 1f;
		go_btn_receive_grp.collider.enabled = true;
		
		SetBgColor(true);
	}
	
	public void SetReceiveEnd(){
		go_btn_receive_grp.SetActive(false);
		go_reward_grp.SetActive(false);
		go_btn_complete_grp.SetActive(true);
		go_reward_complete_grp.SetActive(true);
		
		sprStarIcon.spriteName = "mission_ico_com";
		
		// sprBg2 is used whenever sprBg1 exists, so both have to be assigned together.
		if(sprBg1 != null){
			sprBg1.color = bgColor;
			sprBg2.color = bgColor2;
		}

		// Runs last, so the row ends with the complete icon and white backgrounds.
		SetBgColor(true);
	}
	
	public void SetNotComplete(){
		go_btn_receive_grp.SetActive(true);
		go_reward_grp.SetActive(true);
		go_btn_receive_grp.GetComponent<UISprite>().alpha = 0.5f;
		go_btn_receive_grp.collider.enabled=false;
		
		go_btn_complete_grp.SetActive(false);
		go_reward_complete_grp.SetActive(false);
		
		SetBgColor(false);
	}
	
	public void SetBgColor(bool isComplete){
		if(isComplete){
			sprStarIcon.spriteName = "mission_ico_com";
			if(sprBg1 != null){
				sprBg1.color = Color.white;
				sprBg2.color = Color.white;
			}
		}else{
			sprStarIcon.spriteName = "mission_ico_not";
			if(sprBg1 != null){
				sprBg1.color = bgColor;
				sprBg2.color = bgColor2;
			}
		}
	}
}
