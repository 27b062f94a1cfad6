/*
 * Displays a repair cost in a scaling popup and passes the player's positive or negative button
 * choice to the popup controller's ClickRepair.
 */
using UnityEngine;
public class RepairPanel : MonoBehaviour
{
	public UILabel labCost;

	public TweenScale ts;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ShowPopup(int costValue)
	{
		this.labCost.text = string.Empty + costValue;
		base.gameObject.SetActive(true);
		// Rewinding first makes the scale tween replay from its start each time the popup reopens.
		this.ts.ResetToBeginning();
		this.ts.PlayForward();
	}

	public void OnClickButton(GameObject go)
	{
		// The clicked object's name picks the answer, and any name other than the two buttons is
		// ignored.
		string text = go.name;
		if (text != null)
		{
			if (!(text == "2_negative_btn"))
			{
				if (text == "2_positive_btn")
				{
					RF2UI_Control.instance().popup_control.ClickRepair(true);
				}
			}
			else
			{
				RF2UI_Control.instance().popup_control.ClickRepair(false);
			}
		}
	}
}
