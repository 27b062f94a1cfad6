/*
 * Fills and shows the daily attendance reward panel from the server result stored on
 * RF2UI_Control. InitStartDailyBonusEvent must run first: it binds the panel to this object and
 * routes the close button to RF2UI_Control. ShowDailyBonus then fills one day slot per reward,
 * marks the days already received and highlights today's slot only the first time. The first-time
 * flag is mirrored in GlobalData, so reopening the panel does not highlight the slot again, and
 * resetShowBonus clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DailyBonusEvent : MonoBehaviour
{
	public UnityEngine.GameObject DailyBonus_Panel;
	public UIAtlas commonUI;
	public UIAtlas selectMap_UI;
	public UIAtlas titleLogo_UI;

	// daily bonus event label
	public UILabel        lbDailyBonus; // Daily Bonus!
	public UILabel        lowerMessage; // the reward is sent.

	// small check bonus sound
	public UnityEngine.AudioSource getSound;

	// close btn
	public UIButtonMessage		btnMessage;

	private Result_4012				resultList;
	
	// attendItem (JP Renewal)
	public AttendItem[]              attendItem = new AttendItem[25];
	
	private string                   monthText;
	
	private bool bShowBonus;
	private bool bPlaySound;

	/// <summary>
	/// These are indices into the string array returned by GetDailyText.
	/// </summary>
	private readonly int TEXT_DAILY_BONUS = 12;
	private readonly int TEXT_REWARD_SEND = 15;

	// day information
	private void setDailyLabel( string objectName , string name )
	{
		DailyBonus_Panel.transform.FindChild( objectName ).gameObject.GetComponent<UILabel>().text = name;
	}

	// show bonus
	private void showDailyPopUP()
	{
		// テキスト
		string[] dailyTextArray = RF2UI_Control.instance().m_UI_SystemFont.GetDailyText ();
		
		// JSONで取得したデータを取得		
		// 取得したJSON構造体を受け取り
		resultList			  = RF2UI_Control.instance().facebook_json.result_Json_4012;
		
		int conCount                 = resultList.conCount; // アクセス数
		List<Result_4012.Result_4012_Data> rewardList	= resultList.dailyReward;
		int rewardListNum     = rewardList.Count;

		// 受領日数
		lbDailyBonus.text   = dailyTextArray[ TEXT_DAILY_BONUS ];
		// 本日のボーナスアイテムの受領完了文言
		lowerMessage.text = dailyTextArray[ TEXT_REWARD_SEND ].Replace( "#" , "" + conCount );

		// When ret is 4, every listed day counts as received. For example, 7 rewards make conCount
		// 7, so day 7 takes the today branch. The lower message has already used the server's
		// count.
		if (resultList.ret == 4) {
			conCount = rewardListNum;
		}

		// Slots before conCount-1 are checked, slot conCount-1 is today, and later slots are left
		// unchecked. For example, with conCount 3, slots 0 and 1 are checked and slot 2 is today.
		for( int i = 0 ; i < rewardListNum ; ++i ){
			int rewardId     = rewardList[ i ].rewardId;
			int rewardCount  = rewardList[ i ].rewardAmount; // アイテム毎の取得数

			if( attendItem[ i ] == null ){
				attendItem[ i ] = transform.FindChild ("day" + (i + 1)).GetComponent<AttendItem>();
			}
			attendItem[ i ].SetItem( i + 1 , rewardId , rewardCount );

			// daily presentを受け取ったとき
			if( i == conCount - 1 ){
				// ※ 黒枠は今受け取ったボーナスを表示するときのみ
				if( bShowBonus == false ){
					// Today's highlighted check and the sound flag happen only while bShowBonus is
					// still false, and setting it here with GlobalData blocks a repeat.
					bPlaySound = true; // 音は間を空けて鳴らします

					bShowBonus = true; // ボーナスの日付情報として使用
					GlobalData.Instance ().IsShowDailyBonusEvent = bShowBonus;
					attendItem[ i ].CheckItem( true , true );
				}
				// daily presentを受け取った日の再ダウンロード
				else{
					attendItem[i].CheckItem(true, false);
				}
            }
            else if (i < conCount-1)
            {
                attendItem[i].CheckItem(true, false);
            }
			else{
				// まだ受け取っていないデイリーボーナス
				attendItem[ i ].CheckItem( false , false );
			}
		}
	}
	
	//---------------------------------------
	
	// 成功（塗りつぶし）演出
	private IEnumerator playSuccesAni()
	{
		yield return new WaitForSeconds( 1.0f );
		DailyBonus_Panel.transform.FindChild( "Sprite_complete" ).gameObject.SetActive( true );
	}

	//-----------------------------------------------------
	// Use this for initialization
	void Start()
	{

	}
	
	//---------------------------------------
	
	// Update is called once per frame
	void Update()
	{

	}
	
	//---------------------------------------

	// 起動切り替え
	public void InitStartDailyBonusEvent()
	{
		bShowBonus = GlobalData.Instance ().IsShowDailyBonusEvent;
		// The panel is this object, so the FindChild lookups in setDailyLabel and playSuccesAni
		// search its children.
		DailyBonus_Panel = this.gameObject;
		// Clicking the close button sends OnClickBTN to RF2UI_Control's object.
		btnMessage.target = RF2UI_Control.instance ().gameObject;
		btnMessage.functionName = "OnClickBTN";
	}

	public void resetShowBonus()
	{
		// Clears the flag locally and in GlobalData, so the next display highlights today again.
		bShowBonus = false;
		GlobalData.Instance ().IsShowDailyBonusEvent = bShowBonus;

		RF2UI_Control.instance ().setShowDaily( false );
	}

	// 日付情報設定
	public void ShowDailyBonus()
	{		
		// Slots are filled before the panel is activated.
		showDailyPopUP();

		DailyBonus_Panel.SetActive( true );

		// プレイ音が true のときのみ
		if( bPlaySound ){
			// Volume is read from the settings at each play.
			getSound.volume = SettingData.Instance().soundVolume;
			getSound.Play();
		}
	}
}
