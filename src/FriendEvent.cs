using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Friend and inbox side of the hub. RF2Facebook_Json reaches the UI through mRF2UI_Control here,
/// and RF2UI_Control keeps the same component as firend_Manager. It owns the inbox window (mail
/// rows built from the 4010 reply), the friendship point display and the badges for mail, gifts,
/// friend requests, messages and finished album quests.
/// </summary>
public class FriendEvent : MonoBehaviour
{
	public RF2UI_Control mRF2UI_Control;

	public GameObject InBox_Panel;
	public GameObject MailItem_prefab;
	public UIGrid MailGrid;
	public UIGrid GiftGrid;

	public UILabel labFriendshipPoint;

	public GameObject goMailDot;
	public UILabel labMailCount;
	public GameObject goGiftDot;
	public UILabel labGiftCount;
	public GameObject goInviteDot;
	public UILabel labInviteCount;
	public GameObject goMessageDot;
	public UILabel labMessageCount;
	public GameObject goAlbumQuestDot;

	private List<GameObject> mailItemList = new List<GameObject>();
	private List<GameObject> giftItemList = new List<GameObject>();

	void Awake()
	{
		if (mRF2UI_Control == null)
		{
			mRF2UI_Control = RF2UI_Control.instance();
		}
	}

	public void SetFriendship_Point(int point)
	{
		Player.Instance().FriendPoint = point;
		labFriendshipPoint.text = point.ToString();
	}

	public void SetAlbumQuestDot(bool tResult)
	{
		goAlbumQuestDot.SetActive(tResult);
	}

	/// <summary>
	/// Counts from 2070: mail, friend requests and friend messages.
	/// </summary>
	public void SetMessageCount(int mailCount, int inviteCount, int messageCount)
	{
		SetBadge(goMailDot, labMailCount, mailCount);
		SetInviteCount(inviteCount);
		SetBadge(goMessageDot, labMessageCount, messageCount);
	}

	public void SetInviteCount(int _count)
	{
		SetBadge(goInviteDot, labInviteCount, _count);
	}

	/// <summary>
	/// The gift list (3005) arrived; its length is the gift badge. The rows are rebuilt from it
	/// (mail rows of type 1, a friend's gift), each receive button sending OnClickReceiveGift.
	/// </summary>
	public void SetInbox()
	{
		Result_3005 gifts = mRF2UI_Control.facebook_json.result_Json_3005;
		int count = (gifts == null || gifts.data == null) ? 0 : gifts.data.Length;
		SetBadge(goGiftDot, labGiftCount, count);

		for (int i = 0; i < giftItemList.Count; i++)
		{
			Destroy(giftItemList[i]);
		}
		giftItemList.Clear();

		for (int i = 0; i < count; i++)
		{
			GameObject go = NGUITools.AddChild(GiftGrid.gameObject, MailItem_prefab);
			MailItem item = go.GetComponent<MailItem>();
			item.SetMessageType(1);
			item.SetExpireTime(gifts.data[i].endTime);
			item.SetPindex(gifts.data[i].pIndex);
			item.SetButtonTarget(gameObject, "OnClickReceiveGift");
			giftItemList.Add(go);
		}
		GiftGrid.repositionNow = true;
	}

	/// <summary>
	/// Receive button of a gift row (3006).
	/// </summary>
	public void OnClickReceiveGift(GameObject go)
	{
		Transform tr = go.transform;
		MailItem item = tr.GetComponent<MailItem>();
		while (item == null)
		{
			tr = tr.parent;
			item = tr.GetComponent<MailItem>();
		}
		mRF2UI_Control.facebook_json.Friend_GetGift(item.inboxPindex.pIndex);
	}

	/// <summary>
	/// Receive-all button of the gift box (3014).
	/// </summary>
	public void OnClickReceiveAllGift()
	{
		mRF2UI_Control.facebook_json.Friend_GetGiftAll();
	}

	/// <summary>
	/// The mail list (4010) arrived with _count mails: the rows are rebuilt from it, each receive
	/// button sending OnClickReceiveMail back here.
	/// </summary>
	public void SetInbox_Mail_List(int _count)
	{
		SetBadge(goMailDot, labMailCount, _count);

		for (int i = 0; i < mailItemList.Count; i++)
		{
			Destroy(mailItemList[i]);
		}
		mailItemList.Clear();

		Result_4010 mails = mRF2UI_Control.facebook_json.result_Json_4010;
		if (_count == 0 || mails == null)
			return;

		for (int i = 0; i < mails.data.Count; i++)
		{
			GameObject go = NGUITools.AddChild(MailGrid.gameObject, MailItem_prefab);
			MailItem item = go.GetComponent<MailItem>();
			item.SetMessageType(mails.data[i].messageType);
			item.SetReward(mails.data[i].rewardItemType, mails.data[i].rewardItemAmount);
			item.SetExpireTime(mails.data[i].expTime);
			item.SetPindex(mails.data[i].mailIndex);
			item.SetButtonTarget(gameObject, "OnClickReceiveMail");
			mailItemList.Add(go);
		}
		MailGrid.repositionNow = true;
	}

	/// <summary>
	/// Receive button of a mail row; the row's InboxPindex says what it grants.
	/// </summary>
	public void OnClickReceiveMail(GameObject go)
	{
		Transform tr = go.transform;
		MailItem item = tr.GetComponent<MailItem>();
		while (item == null)
		{
			tr = tr.parent;
			item = tr.GetComponent<MailItem>();
		}
		mRF2UI_Control.facebook_json.GetInboxMail(item.inboxPindex.pIndex, item.inboxPindex.rewardItemType, item.inboxPindex.rewardItemAmount);
	}

	public void ShowInBox_Panel(bool isShow)
	{
		InBox_Panel.SetActive(isShow);
		if (isShow)
		{
			mRF2UI_Control.facebook_json.GetMailList();
			mRF2UI_Control.facebook_json.Friend_MyGift_List();
		}
	}

	public void CheckBackKeyInBox()
	{
		if (InBox_Panel.activeSelf)
		{
			ShowInBox_Panel(false);
		}
	}

	void SetBadge(GameObject goDot, UILabel label, int count)
	{
		goDot.SetActive(count > 0);
		label.text = count.ToString();
	}
}
