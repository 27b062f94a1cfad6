using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Friends window. RF2Facebook_Json stores each friend list reply here and calls SetFriendList
/// with the socket it came from: 3001 Facebook friends, 3002 game friends, 3007 recommended
/// players, 3011 friend requests. The search and request DTOs (Json_3007, Json_3008, Json_3009)
/// read FIND_NICKNAME and ADDREQUEST_USERINDEX when they are built.
/// </summary>
public class Friend_Panel : MonoBehaviour
{
	public GameObject mainWindow;
	public UIGrid FriendGrid;
	public GameObject FriendItem_prefab;
	public UIInput findInput;

	// Captions of the four lists; entry i shows text i of its section.
	public UILabel[] labFacebookFriends;
	public UILabel[] labFishingFriends;
	public UILabel[] labAddFriends;
	public UILabel[] labInvite;

	public string FIND_NICKNAME;
	public int ADDREQUEST_USERINDEX;

	public Result_3002 facebookListPacket;
	public Result_3002 friendListPacket;
	public Result_3002 recommandListPacket;
	public Result_3002 requestListPacket;

	private int m_iListKind = 3002;
	private List<GameObject> friendItemList = new List<GameObject>();

	private static Friend_Panel sInstance = null;

	/// <summary>
	/// Finds the panel in the scene on first use and caches it.
	/// </summary>
	public static Friend_Panel Instance
	{
		get
		{
			if (sInstance == null)
			{
				sInstance = FindObjectOfType(typeof(Friend_Panel)) as Friend_Panel;
			}
			return sInstance;
		}
	}

	public void OpenFriendPanel()
	{
		mainWindow.SetActive(true);
		RF2UI_Control.instance().facebook_json.SetJsonData(m_iListKind, false, null);
	}

	public void CloseFriendPanel()
	{
		mainWindow.SetActive(false);
	}

	/// <summary>
	/// The panel's buttons: the list tabs (3001 Facebook friends, 3002 game friends, 3007
	/// recommended players, 3011 friend requests), the nickname search (3007), the message
	/// opt-out (4007), and the buttons of a row, which act on that row's player: friend request
	/// (3008), accept or decline (3009), delete (3010) and gift (3003).
	/// </summary>
	public void OnClickFriend(GameObject go)
	{
		RF2Facebook_Json json = RF2UI_Control.instance().facebook_json;
		switch (go.name)
		{
		case "Tab_FacebookFriends":
			json.SetJsonData(3001, false, null);
			return;
		case "Tab_FishingFriends":
			json.SetJsonData(3002, false, null);
			return;
		case "Tab_Requests":
			json.SetJsonData(3011, false, null);
			return;
		case "Tab_AddFriends":
			FIND_NICKNAME = string.Empty;
			json.SetJsonData(3007, false, null);
			return;
		case "FindBtn":
			FIND_NICKNAME = findInput.value;
			json.SetJsonData(3007, false, null);
			return;
		case "MessageBtn":
			json.SetJsonData(4007, false, null);
			return;
		}

		Transform row = go.transform;
		while (row != null && !friendItemList.Contains(row.gameObject))
			row = row.parent;
		if (row == null)
			return;
		Result_3002.Result_3002_Data data = GetPacket(m_iListKind).GetData[friendItemList.IndexOf(row.gameObject)];
		ADDREQUEST_USERINDEX = data.userIndex;
		FIND_NICKNAME = data.username;

		switch (go.name)
		{
		case "RequestBtn":
			json.SetJsonData(3008, false, null);
			break;
		case "AcceptBtn":
		case "DeclineBtn":
			FriendID.isAccept = go.name == "AcceptBtn";
			json.SetJsonData(3009, false, null);
			break;
		case "DeleteBtn":
			json.SetJsonData(3010, false, null);
			break;
		case "GiftBtn":
			json.SetJsonData(3003, false, null);
			break;
		}
	}

	/// <summary>
	/// Shows the list the reply of socket m_iSocketKind filled, one row per player (name and
	/// level).
	/// </summary>
	public void SetFriendList(int m_iSocketKind)
	{
		m_iListKind = m_iSocketKind;

		for (int i = 0; i < friendItemList.Count; i++)
		{
			Destroy(friendItemList[i]);
		}
		friendItemList.Clear();

		Result_3002 packet = GetPacket(m_iSocketKind);
		if (packet == null || packet.GetData == null)
			return;

		for (int i = 0; i < packet.GetData.Count; i++)
		{
			GameObject go = NGUITools.AddChild(FriendGrid.gameObject, FriendItem_prefab);
			go.GetComponentInChildren<UILabel>().text = packet.GetData[i].username + " Lv." + packet.GetData[i].userLv;
			foreach (UIButtonMessage button in go.GetComponentsInChildren<UIButtonMessage>(true))
			{
				button.target = gameObject;
				button.functionName = "OnClickFriend";
			}
			friendItemList.Add(go);
		}
		FriendGrid.repositionNow = true;
	}

	public void ChangeLange_Friend_Panel()
	{
		UI_SystemFont font = RF2UI_Control.instance().m_UI_SystemFont;

		for (int i = 0; i < labFacebookFriends.Length; i++)
			labFacebookFriends[i].text = font.GetFriend_FacebookFriends(i);
		for (int i = 0; i < labFishingFriends.Length; i++)
			labFishingFriends[i].text = font.GetFriend_FishingFriends(i);
		for (int i = 0; i < labAddFriends.Length; i++)
			labAddFriends[i].text = font.GetFriend_AddFriends(i);
		for (int i = 0; i < labInvite.Length; i++)
			labInvite[i].text = font.GetFriend_Invite(i);
	}

	Result_3002 GetPacket(int socketKind)
	{
		switch (socketKind)
		{
		case 3001:
			return facebookListPacket;
		case 3002:
			return friendListPacket;
		case 3007:
			return recommandListPacket;
		case 3011:
			return requestListPacket;
		}
		return null;
	}
}
