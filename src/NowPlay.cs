/*
 * Tracks an external mission service's progress against the game's own mission record. A
 * successful connect asks the service for its current mission. OnMissionNumCallback compares that
 * mission with NowPlayMission and then reports progress, marks the mission finished, or advances
 * it. Once the mission is finished and ready, SendMissionResult shows the completion UI, and
 * SendComplete posts packet 2091. A successful reply grants the reward and requests a new mission.
 * SetNowPlayMission loads mission data from a 2090 reply and resets the three flags.
 */
using UnityEngine;
using System.Collections;

public class NowPlay : MonoSingleton<NowPlay>
{
	private bool m_bIsConnected = false;
	public bool m_bIsEnd = false;
	public bool m_bIsWaitComplete = false;
	public bool m_bReadySend = false;
	
	public NowPlayMissionData NowPlayMission;
	
	private int m_iSavedEndMissionID = 0;
	
	private int m_iNowplayMissionID = 0;
	private int m_iNowplayQuestCount = 0;
	
	/// <summary>
	/// Target count for each mission, indexed by mission ID minus one. For example, ID 1 needs 1
	/// and ID 2 needs 10, for IDs 1 to 10.
	/// </summary>
	private int[] maxCount = { 1, 10, 5, 10, 3, 3, 1, 1, 1, 3 };
	
	bool m_bIsHideFloating = false;
	bool m_bIsHideBeforePause = false;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	public void Connect()
	{
		Support.ConnectNowPlay();
	}
	
	public void OnConnectSuccCallback(string bConnect)
	{
		m_bIsConnected = true;
		m_iNowplayMissionID = -1;
		Support.GetCurrnetNowPlayMission();
	}
	
	public void OnConnectFailCallback(string err)
	{
		m_bIsConnected = false;
		m_iNowplayMissionID = -1;
	}
	
	public void OnEndMissionCallback(string CouponsJson)
	{
		m_bReadySend = true;
	}
	
	public void OnMissionResultSuccCallback(string value)
	{
		m_bIsEnd = true;
		m_bReadySend = true;
		m_bIsWaitComplete = false;
	}
	
	public void OnMissionResultFailCallback(string errMsg)
	{
		m_bIsEnd = false;
		StartCoroutine(SendPacket(2091));
	}
	
	public void OnMissionNumCallback(string num)
	{
		int ret = int.Parse(num);
		m_iNowplayMissionID = ret;
		CheckNowPlayMission(m_iNowplayMissionID);
	}
	
	public void CheckNowPlayMission(int qID)
	{
		if( m_bIsConnected == false )
			return;
		
		if( qID < 0 )
			return;
			
		// Example: with stored mission 4 and the service at 2, the service is behind, so it is
		// sent maxCount[1], which is 10. With stored mission 2 and the service at 4, the stored
		// count is forced to its target and flagged finished and ready.
		if( NowPlayMission.questID > qID )
		{
			Support.SendNowPlayMissionResult(maxCount[qID-1]);
		}
		else if( NowPlayMission.questID < qID )
		{
			NowPlayMission.questCnt = maxCount[NowPlayMission.questID-1];
			m_bIsEnd = true;
			m_bReadySend = true;
		}
		else
		{
			// When the IDs match, missions 1 and 3 advance at once, and mission 3 only at rank 4
			// or above. The other missions are only checked against their target. A finished one
			// is sent to the service unless m_iSavedEndMissionID already reaches its ID.
			if( qID == 1 )
			{
				ChangeNowPlayMission(qID);
			}
			else if( qID == 3 )
			{
				if( Player.Instance().Rank >= 4 )
					ChangeNowPlayMission(qID);
			}
			else
			{
				m_bIsEnd = false;
				if( NowPlayMission.questCnt >= maxCount[qID-1] )
				{
					m_bIsEnd = true;
					if( m_iSavedEndMissionID >= qID )
					{
						m_bReadySend = true;
					}
					else
					{
						Support.SendNowPlayMissionResult(NowPlayMission.questCnt);
					}
				}
			}
		}
	}
	
	public void ChangeNowPlayMission(int qID)
	{
		if( m_bIsConnected == false || NowPlayMission.questID != qID || m_bIsEnd == true )
			return;
		
		if( qID == 3 )	// 3번 퀘스트는 계급 만큼 증가
		{
			// Example: at rank 2 the count becomes 3, which reaches mission 3's target of 3 and
			// finishes it.
			NowPlayMission.questCnt = Player.Instance().Rank+1;
		}
		else
		{
			NowPlayMission.questCnt++;
		}
			
		if( NowPlayMission.questCnt >= maxCount[qID-1] )
			m_bIsEnd = true;
		
		// Unfinished progress is posted to the server at once, while a finished count waits for
		// SendMissionResult. The service receives the count in both cases.
		if( m_bIsEnd == false )
		{
			StartCoroutine(SendPacket(2091));
		}
		Support.SendNowPlayMissionResult(NowPlayMission.questCnt);
	}
	
	public bool GetExistSendResult()
	{
		if( m_bIsConnected && m_bIsEnd && m_bReadySend && m_bIsWaitComplete == false )
		{
			return true;
		}
		
		return false;
	}
	
	public void SendMissionResult()
	{
		if( m_bIsConnected && m_bIsEnd && m_bReadySend && m_bIsWaitComplete == false )
		{			
			m_bIsWaitComplete = true;
			Support.ShowCompleteNowPlayMission();
		}
	}
	
	public void SendComplete(string value)
	{
		StartCoroutine(SendPacket(2091));
	}
	
	IEnumerator SendPacket(int packetNum)
	{
		RF2Facebook_Json json = RF2UI_Control.instance().facebook_json;
		while(json.getNetworkLocks()) yield return null;
		
		if( packetNum == 2091 )
		{
			// Clearing the ready flag and setting the waiting flag stop SendMissionResult and
			// GetExistSendResult from firing again until the reply arrives.
			m_bReadySend = false;
			m_bIsWaitComplete = true;
			RF2UI_Control.instance().facebook_json.SetJsonData(2091, false, OnChangeMission);
		}
		else if( packetNum == 2090 )
		{
			m_iNowplayMissionID = -1;
			RF2UI_Control.instance().facebook_json.GetNowPlayMission();
		}
	}
	
	public void SetNowPlayMission(string wwwdata)
	{
		if( NowPlayMission == null )
		{
			NowPlayMission = new NowPlayMissionData();
		}

		Result_2090 ReturnResult = JsonFx.Json.JsonReader.Deserialize<Result_2090>( wwwdata );
		NowPlayMission.questID = ReturnResult.data.questID;
		NowPlayMission.questCnt = ReturnResult.data.questCnt;
		NowPlayMission.qRID = ReturnResult.data.qRID;
		NowPlayMission.qRValue = ReturnResult.data.qRValue;
		m_bIsEnd = false;
		m_bIsWaitComplete = false;
		m_bReadySend = false;
		if( m_bIsConnected )
		{
			Support.GetCurrnetNowPlayMission();
		}
	}
	
	void OnChangeMission(string wwwdata)
	{
		Result_2091 ReturnResult = JsonFx.Json.JsonReader.Deserialize<Result_2091>( wwwdata );
		// With ret 1 and the end flag set, the reward is granted by qRID. For 900 and 901 the
		// temporary coins and bucks are set. For 409 the difference between the server count and
		// the held quantity goes to AddItem, so a server count of 7 with 5 held passes 2. For 417
		// and 418 the server counts go to SetItem. With ret 1 and no end flag, nothing happens.
		if( ReturnResult.ret == 1 )
		{			
			if( m_bIsEnd )
			{
				switch( NowPlayMission.qRID )
				{
				case 900:
				case 901:
					Player.Instance().GetTempCoins = ReturnResult.data.SC;
					Player.Instance().GetTempBucks = ReturnResult.data.bucks;
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(NowPlayMission.qRID-900);
					break;
				case 409:
					int preValue = 0;
					ItemData preItem = Player.Instance().Inventory.GetItemDataFromID(409);
					if( preItem != null )
					{
						preValue = preItem.Quantity;
					}
					int changeValue = ReturnResult.data.item409-preValue;
					Player.Instance().AddItem(409, changeValue);
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(4);
					break;
				case 417:
					Player.Instance().SetItem(417, ReturnResult.data.item417);
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(8);
					break;
				case 418:
					Player.Instance().SetItem(418, ReturnResult.data.item418);
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(9);
					break;
				case 419:
					RF2UI_Control.instance().popup_control.SetRewardPopupIcon(10);
					break;
				}
				
				RF2UI_Control.instance().popup_control.SetRewardPopup_Value(NowPlayMission.qRValue.ToString());
				RF2UI_Control.instance().popup_control.ShowRewardPopup(true);
				StartCoroutine(SendPacket(2090));
			}
		}
		else
		{
			// Any other ret shows general popup 32 and clears the end flag, so later checks can
			// finish the mission again.
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(32, RF2UI_Popup_Control.PopupType.PB_OK);
			m_bIsEnd = false;
		}
	}
	
	public void HideFloatiingUI()
	{
		if( m_bIsConnected == false )
			return;
		
		Support.HideNowPlay();
		m_bIsHideFloating = true;
	}
	
	public void ShowFloatingUI()
	{
		if( m_bIsConnected == false )
			return;
		
		Support.ShowNowPlay();
		m_bIsHideFloating = false;
	}
	
	public void OnPause(bool isPause)
	{
		if( m_bIsConnected == false )
			return;
		
		if( isPause )
		{
			// Records whether the floating UI was already hidden, so resuming shows it again only
			// if the pause was what hid it.
			m_bIsHideBeforePause = m_bIsHideFloating;
			HideFloatiingUI();
		}
		else
		{
			if( m_bIsHideBeforePause == false )
				ShowFloatingUI();
		}
	}
}
