/*
 * Runs a popup for selling one rod, line or lure. SetSellEquipment fills and shows the rod/line
 * view, where the count is fixed at 1, or the lure view, where the count moves in steps of 50.
 * SetSellDone switches to a completion view. Button clicks are routed by the clicked object's
 * name: they change the lure count, hand the count to MyInven to send the sale or finish it, or
 * close the popup. m_iViewKind records which view is showing, so the confirm button acts once and
 * then resets to SELL_NONE.
 */
using UnityEngine;

public class SellEquipment_Panel : MonoBehaviour {
	public enum VIEW_KIND {
		SELL_NONE,
		SELL_ROD_LINE,
		SELL_LURE,
		SELL_DONE,
	}

	public GameObject	tweenPanel;

	public UILabel[]    Lab_Localize;

	public UILabel labSellPrice_RodLine		= null;
	public UILabel labSellCount_Lure		= null;
	public UILabel labSellPrice_Lure		= null;

	public GameObject goSellRodLine			= null;
	public GameObject goSellLure			= null;
	public GameObject goSellDone			= null;

	private int m_iTotalPrice	= 0;
	private int m_iTotalCount	= 0;

	private int m_iUnitPrice	= 0;
	private int m_iMaxCount		= 0;

	private int m_iSellType		= 0;	// 0 : RodType , 1 : LineType , 2: LureType
	private int m_iSellID		= 0;
	private int m_iSellCount	= 0;

	private VIEW_KIND	m_iViewKind	= VIEW_KIND.SELL_NONE;

	void Awake() {
		Lab_Localize[0].text = string.Empty;
		Lab_Localize[1].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_SellFish(2);
		Lab_Localize[2].text = RF2UI_Control.instance().m_UI_SystemFont.GetPopup_SellFish(2);
	}

	void Start () {
	}

	/// <summary>
	/// For rod or line, price is shown as given. For lure, price is per 50 units and maxCount caps
	/// the count. Any other sellType switches no view, but the panel is still shown.
	/// </summary>
	public void SetSellEquipment(int sellType, int sellID, int price, int maxCount) {
		m_iSellType = sellType;
		m_iSellID = sellID;

		if(m_iSellType == 0 || m_iSellType == 1) {
			m_iSellCount = 1;

			labSellPrice_RodLine.text = price.ToString();

			goSellRodLine.SetActive(true);
			goSellLure.SetActive(false);
			goSellDone.SetActive(false);

			m_iViewKind = VIEW_KIND.SELL_ROD_LINE;
		} else if(m_iSellType == 2) {
			m_iSellCount = 0;
			m_iMaxCount = maxCount;
			m_iUnitPrice = price;
			// The count starts at 0, so the first step shows 50, as long as maxCount is at least
			// 50. Otherwise the labels are left unchanged.
			SetLureCount(50);

			goSellRodLine.SetActive(false);
			goSellLure.SetActive(true);
			goSellDone.SetActive(false);

			m_iViewKind = VIEW_KIND.SELL_LURE;
		}
		if(tweenPanel.activeSelf == false){
			tweenPanel.SetActive(true);
		}
	}

	/// <summary>
	/// An out-of-range change is rejected, not clamped, so the count stays within 1..m_iMaxCount.
	/// The price counts only full blocks of 50: with unit price 30 and count 150, the total is
	/// 30*3=90.
	/// </summary>
	void SetLureCount(int addCount) {
		int count = m_iSellCount + addCount;

		if(count > 0 && count <= m_iMaxCount) {
			m_iSellCount = count;
			m_iTotalPrice = m_iUnitPrice * (int)(m_iSellCount / 50);

			labSellCount_Lure.text = m_iSellCount.ToString();
			labSellPrice_Lure.text = m_iTotalPrice.ToString();
		}
	}

	public void SetSellDone() {
		goSellRodLine.SetActive(false);
		goSellLure.SetActive(false);
		goSellDone.SetActive(true);

		m_iViewKind = VIEW_KIND.SELL_DONE;
		if(tweenPanel.activeSelf == false){
			tweenPanel.SetActive(true);
		}
	}

	public void OnClickSellEquipment(GameObject go)	{
		switch(go.name) {
		case "6_PlusButton":
			SetLureCount(50);
			break;
		case "6_MinusButton":
			SetLureCount(-50);
			break;
		case "3_positive_btn":
			// Resetting to SELL_NONE makes later confirm presses do nothing until a view is set
			// again.
			if(m_iViewKind == VIEW_KIND.SELL_DONE) {
				MyInven.Instance.CompleteSell();
				m_iViewKind = VIEW_KIND.SELL_NONE;
			} else if(m_iViewKind == VIEW_KIND.SELL_ROD_LINE || m_iViewKind == VIEW_KIND.SELL_LURE) {
				MyInven.Instance.SendSellItem(m_iSellCount);
				m_iViewKind = VIEW_KIND.SELL_NONE;
			}
			break;
		case "2_X_btn":
			if(m_iViewKind == VIEW_KIND.SELL_DONE) {
				MyInven.Instance.CompleteSell();
			} else {
				MyInven.Instance.DestorySellPopup();
			}
			break;
		}
	}
}
