/*
 * Shows a list of server-supplied notice images one at a time in a popup. setNotice fills
 * NoticeList and sets the cursor to -1. nextNotice advances the cursor, skipping notices marked
 * "no more today", and starts the ShowNotice coroutine, which builds a fresh item, downloads the
 * image and sets up its buttons. When the cursor passes the end, the popup hides, bEndNotice is
 * set and the map help check runs. Close, click and back key all lead back to nextNotice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class NoticeMgr : MonoBehaviour 
{
	public bool bEndNotice = false;
	public List<NoticeData> NoticeList = new List<NoticeData>();

	public int m_iTotalCount = 0;
	/// <summary>
	/// Kept at -1 between loads so the first increment in nextNotice lands on index 0.
	/// </summary>
	public int m_iCurrentIndex = 0;

	public bool bIsLoadingNotice = false;

	public UIPanelNGUI NoticePopupPanel;
	public NoticeItem noticeItemPanel;

	bool m_bIsShowNotice = false;
	bool m_bIsRestartNotice = false;

	private static NoticeMgr inst = null;
	
	public static NoticeMgr Instance(){
		if(inst == null){
			inst = (NoticeMgr) FindObjectOfType(typeof(NoticeMgr));			
		}   	
		return inst;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Replays every notice from the start. m_bIsRestartNotice makes nextNotice skip none and hides
	/// the no-more checkbox, and is cleared only when the list runs out.
	/// </summary>
	public void ReStartNotice()
	{
		if(m_iTotalCount == 0)
		{
			RF2UI_Control.instance().popup_control.ShowGeneralPopup(10121, RF2UI_Popup_Control.PopupType.PB_OK);
		}
		else
		{
			bEndNotice = false;
			m_iCurrentIndex = -1;
			m_bIsRestartNotice = true;
			nextNotice();			
		}
	}

	public void clearList()
	{
		if(NoticeList == null)
			NoticeList = new List<NoticeData>();

		NoticeList.Clear();		
	}
	
	/// <summary>
	/// Entries are appended, so call clearList first to replace them. A missing key or non-numeric
	/// text throws. A null list only zeroes m_iTotalCount, so the next nextNotice ends at once.
	/// </summary>
	public void setNotice(List<System.Object> listObj)
	{
		if(listObj != null)
		{
			foreach(Dictionary<string, System.Object> data in listObj)
			{
				NoticeList.Add(new NoticeData(int.Parse(data["nIndex"].ToString()), data["bodyURL"].ToString(), int.Parse(data["action"].ToString()), data["redirectURL"].ToString(), long.Parse(data["stTime"].ToString()), long.Parse(data["endTime"].ToString())));
			}

			bEndNotice = false;
			
			m_iTotalCount = NoticeList.Count;
			m_iCurrentIndex = -1;
			
			m_bIsShowNotice = false;			
		}
		else
		{
			m_iTotalCount = 0;
		}
	}
		
	public void nextNotice()
	{
		// A notice is shown only if its stored "NI"+nIndex value is below this one. A stored 0
		// (never set or unchecked) always shows, and a value equal to today's skips it.
		int iYear = RF2Facebook_Json.nowDateToInt();
		int iDate = 0;
		int index = 0;
		
		m_iCurrentIndex++;
		if(!m_bIsRestartNotice)
		{			
			while(m_iCurrentIndex < m_iTotalCount)
			{
				index = NoticeList[m_iCurrentIndex].nIndex;			
				iDate = EncryptedPlayerPrefs.GetInt("NI"+index, 0);
				
				if(iDate < iYear)
					break;
				
				m_iCurrentIndex++;
			}
		}

		m_bIsShowNotice = false;
		// Reached when every remaining notice was skipped or shown.
		if(m_iCurrentIndex >= m_iTotalCount)
		{
			NoticePopupPanel.gameObject.SetActive(false);
			removeNoticeItem();
			bEndNotice = true;
			m_bIsRestartNotice = false;

			HelpMgr.Instance().CheckSelectMapHelp();
		}
		else
		{
			if(!NoticePopupPanel.gameObject.activeSelf)
			{
				NoticePopupPanel.gameObject.SetActive(true);
			}

			StartCoroutine(ShowNotice());			
		}
	}

	public void OnClickClose()
	{
		removeNoticeItem();
		nextNotice();
	}

	public void OnClickNotice()
	{
		// Action 0 closes and advances. Action 1 opens the link with the popup still up. Action 2
		// and above hide the popup without moving the cursor. Actions 5 to 8 map to store tabs 0
		// to 3, e.g. 7 gives ShowStore(2). Actions above 10 only hide the popup.
		int action = NoticeList[m_iCurrentIndex].action;

		if(action == 0)
		{
			OnClickClose();
		}
		else if(action == 1)
		{
			Support.ShowNoticeLinkPage(NoticeList[m_iCurrentIndex].redirectURL);

		}
		else if(action >= 2)
		{
			NoticePopupPanel.gameObject.SetActive(false);
			removeNoticeItem();
			
			if(action == 2)
			{
				RF2UI_Control.instance().ShowRechargeBucks();
			}
			else if(action == 3)
			{
				RF2UI_Control.instance().ShowStore(4);
			}
			else if(action == 4)
			{
				RechargePurchase.Instance.OpenRecharge(15);
			}
			else if(action >= 5 && action <= 8)
			{
				RF2UI_Control.instance().ShowStore(action - 5);
			}
			else if(action == 9)
			{
				GotchaUI.OpenGotchaUI();
			}
			else if(action == 10)
			{
				if(RF2Facebook_Json.gamever >= 109)
				{
					Application.OpenURL("market://details?id=kr.co.galnora.StoryOfSea");
				}
				else
				{
					Support.ShowNoticeLinkPage(NoticeList[m_iCurrentIndex].redirectURL);
				}
			}
		}
	}

	/// <summary>
	/// Writes today's date value, or 0, under "NI"+nIndex. nextNotice reads it on later loads.
	/// </summary>
	public void OnClickNoMorreToday()
	{
		//체크박스 반대로 놓는다.
		bool bIsNoMoreToday = !NoticeList[m_iCurrentIndex].bIsNoMoreToday;
		NoticeList[m_iCurrentIndex].bIsNoMoreToday = bIsNoMoreToday;
		noticeItemPanel.SetNoMoreTodayCheck(NoticeList[m_iCurrentIndex].bIsNoMoreToday);

		int noticeIndex = NoticeList[m_iCurrentIndex].nIndex;
		if(NoticeList[m_iCurrentIndex].bIsNoMoreToday)
		{
			int iValue = RF2Facebook_Json.nowDateToInt();
			EncryptedPlayerPrefs.SetInt("NI"+noticeIndex, iValue);
		}
		else
		{
			EncryptedPlayerPrefs.SetInt("NI"+noticeIndex, 0);
		}
	}

	/// <summary>
	/// Returns true while the popup is visible so the back key is consumed, even during loading.
	/// </summary>
	public bool CheckBackKey()
	{
		if(NoticePopupPanel.gameObject.activeSelf)
		{
			if(m_bIsShowNotice)  // notice가 로딩이 끝난경우에만 backkey 처리하도록...
			{	
				OnClickClose();
			}
			return true;
		}
		return false;
	}
	
	void removeNoticeItem()
	{
		if(noticeItemPanel != null)
		{
			Destroy(noticeItemPanel.gameObject);
			noticeItemPanel = null;
		}
	}

	IEnumerator ShowNotice()
	{
		bIsLoadingNotice = true;
		
		Support.StartIndicator();

		// Always clears the old item, so a new prefab is loaded for every notice.
		removeNoticeItem();
		
		if(noticeItemPanel == null)
		{
			noticeItemPanel = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/prefabs/", "notice_item").GetComponent<NoticeItem>();
			noticeItemPanel.transform.parent = NoticePopupPanel.transform;
			noticeItemPanel.transform.localRotation = Quaternion.identity;
			// Starts at zero scale so the scale tween below can grow it into view.
			noticeItemPanel.transform.localScale = Vector3.zero;
		}

		string url = Uri.EscapeUriString(NoticeList[m_iCurrentIndex].bodyURL);
		
		WWW www = new WWW(url);
		yield return www;
		
		if (www.error == null)
		{		
			noticeItemPanel.mNoticeTexture.mainTexture = www.texture;
			noticeItemPanel.mNoticeTexture.gameObject.SetActive(true);
			noticeItemPanel.mNoticeTexture.width = 566;
			noticeItemPanel.mNoticeTexture.height = 900;		
			
			// Button mode 0 is used for action 0 or while the base tutorial is unfinished,
			// otherwise mode 1.
			if(NoticeList[m_iCurrentIndex].action == 0 || HelpMgr.Instance().IsEndBaseTutorial() == false)
			{
				noticeItemPanel.SetButton(0, this.gameObject);

			}
			else
			{
				noticeItemPanel.SetButton(1, this.gameObject);
			}

			noticeItemPanel.SetNoMoreTodayCheck(NoticeList[m_iCurrentIndex].bIsNoMoreToday);

			string startDate = FPTimeZone.GetDate(NoticeList[m_iCurrentIndex].stTime);
			string endDate = FPTimeZone.GetDate(NoticeList[m_iCurrentIndex].endTime);

			noticeItemPanel.labTerm.text = startDate + " ~ " + endDate;

			if(m_bIsRestartNotice)
			{
				noticeItemPanel.goNoMore.SetActive(false);
			}

			if(!noticeItemPanel.Tween_scale_panel.gameObject.activeSelf)
			{
				noticeItemPanel.Tween_scale_panel.gameObject.SetActive(true);
			}
			
			noticeItemPanel.Tween_scale_panel.ResetToBeginning();
			noticeItemPanel.Tween_scale_panel.PlayForward();
			noticeItemPanel.mNoticeTexture.ResizeCollider();
			
			bIsLoadingNotice = false;
			
			Support.StopIndicator();

			m_bIsShowNotice = true;
		} 
		else
		{				
			// A failed download skips straight to the next notice.
			nextNotice();
			Support.StopIndicator();
		}	
		
		www.Dispose();
		www = null;
	}
}
