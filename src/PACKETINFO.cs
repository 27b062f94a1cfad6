using UnityEngine;

public static class PACKETINFO
{
	public const int REQ_BADWORD_2001 = 2001;
	public const int REQ_CHECK_ACCOUNT_4021 = 4021;
	public const int REQ_GAME_LOGIN_4022 = 4022;
	public const int REQ_CHECK_SOCIAL_ACCOUNT_4023 = 4023;
	public const int REQ_NEW_MAP_LIST_5017 = 5017;

	// Index into the general popup's btn_grp, as RF2UI_Popup_Control.PopupType.
	public enum PopupType
	{
		PB_YESNO = 0
	}
}
