/*
 * Holds one notice: its index, body and redirect URLs, action code, show and no-more-today flags,
 * and start and end times. Both constructors set the two flags to false, and the empty constructor
 * sets the strings to empty and the numbers to zero.
 */
using UnityEngine;

public class NoticeData {
	public string bodyURL;
	public int 	  nIndex;
	public int 	  action;
	public string redirectURL;
    public bool   bIsShow;
    public bool   bIsNoMoreToday;

	public long   stTime;
	public long   endTime;

	public NoticeData() {
		nIndex = 0;
		bodyURL = string.Empty;
		action = 0;
		redirectURL = string.Empty;
        bIsShow = false;
        bIsNoMoreToday = false;
		stTime = 0;
		endTime = 0;
	}

	public NoticeData(
		int index,
		string bUrl,
		int rAction,
		string rURL,
		long sTime,
		long eTime) {
		nIndex = index;
		bodyURL = bUrl;
		action = rAction;
		redirectURL = rURL;
        bIsShow = false;
        bIsNoMoreToday = false;
        stTime = sTime;
        endTime = eTime;
	}
}
