/*
 * Popup window component whose SetMessage overloads fill placeholders and default values before
 * handing off to the four-argument SetMessage. Assigning popup number 32 raises
 * GlobalData.IsPopupNetworkTimeOut, and destroying that popup lowers it again. Start marks
 * GlobalData.PopReturn as true, and SetButton resets the PopupManager result to 0 whatever button
 * type is passed.
 */
using UnityEngine;

public class PopupWindowUI : MonoBehaviour, TouchObject
{
	public enum WindowType
	{
		PW_SHORT,
		PW_LONG,
	};
	
	public enum ButtonType
	{
		PB_NONE,
		PB_YES,		
		PB_OK,
		PB_UPDATE,
		PB_YESNO,
		PB_OKCANCEL,
		PB_UPDATECANCEL
	};

	public enum PopupResult
	{
		PR_NONE,
		PR_YES,
		PR_NO
	};

    int m_iPopupNumber;

    public PopupManager popupManager;

    void Awake()
	{
	}

	// Use this for initialization
	void Start()
	{
        GlobalData.Instance().PopReturn = true;
	}
	
	// Update is called once per frame
	void Update()
	{
	}

    void OnDestroy()
    {
        // Matches the flag raised in SetPopupNumber, so the flag is lowered when this popup goes
        // away.
        if(m_iPopupNumber == 32)
        {
            // Network Popup 이제 끝났으니까 다시 꺼준다.
            GlobalData.Instance().IsPopupNetworkTimeOut = false;
        }
    }

    public void SetPopupType(WindowType type)
    {
		
    }

    public void SetMessage(string msg)
    {
        SetMessage(msg, Color.black);
    }

    public void SetPopupNumber(int number)
    {
        m_iPopupNumber = number;

        if(m_iPopupNumber == 32)
        {
            // Network Popup에서는 특정 이벤트(BattleStageEnter)를 받고 실행되는 상황이다.
            // 이때 Popup이 나오면서 받은 TouchEnded를 처리하면서 Popup이 한번 더 나오게 되고, 그 Popup은 자기 자신을
            // 두번 파괴하려 해서 memory 문제를 발생시킨다.
            // 이것을 방지하는 Flag.
            GlobalData.Instance().IsPopupNetworkTimeOut = true;
        }
    }

    public void SetMessage(string msg, string replace1, string replace2)
    {
        // Every "#" is replaced first and then every "@", so "Win # of @" with "3" and "5" gives
        // "Win 3 of 5"; a "@" inside replace1 is itself replaced by replace2.
        msg = msg.Replace("#", replace1);
        msg = msg.Replace("@", replace2);

        SetMessage(msg, Color.black);
    }

    public void SetMessage(string msg, string replace)
    {
        msg = msg.Replace("#", replace);
        SetMessage(msg, Color.black);
    }

    public void SetMessage(string msg, string replace1, string replace2, string replace3)
    {
        msg = msg.Replace("#", replace1);
        msg = msg.Replace("@", replace2);
        msg = msg.Replace("$", replace3);

        SetMessage(msg, Color.black);
    }

    public void SetMessage(string msg, Color color)
    {
        // Colour-only overloads default the text size to 32 and, here, the position to
        // Vector3.one.
        SetMessage(msg, 32, color, Vector3.one);
    }

    public void SetMessage(string msg, Color color, Vector3 pos)
    {
        SetMessage(msg, 32, color, pos);
    }

    public void SetMessage(string msg, int size, Color color, Vector3 pos)
    {
		
    }

    public void SetMessage2(string msg, int size, Color color, Vector3 pos)
    {
		
    }

    public void SetButton(ButtonType type)
    {
        popupManager.result = 0;
        return;
    }

    public void SetCostPopup(int iconType, int num)
    {
		
    }

    public void SetQuantityCostPopup(int iconType, int num, int quant)
    {
		
    }

    public void TouchBegin(Touch touch)
    {
    }

    public void TouchMoved(Touch touch)
    {
    }

    public void TouchEnded(Touch touch)
    {
    }
}
