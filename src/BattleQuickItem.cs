using UnityEngine;

/// <summary>
/// The quick-item slot on the tension gauge (TensionGague_grp.QuickItemSlot): shown once a fish
/// bites and hidden when the fight ends. The tutorial points at its two buttons through SetFocus.
/// </summary>
public class BattleQuickItem : MonoBehaviour
{
	public GameObject PowerItem;
	public GameObject TensionItem;

	public GameObject PowerFocus;
	public GameObject TensionFocus;

	public void TurnOn()
	{
		gameObject.SetActive(true);
	}

	public void TurnOff()
	{
		gameObject.SetActive(false);
	}

	public void SetFocus(bool isPower, bool isTension)
	{
		PowerFocus.SetActive(isPower);
		TensionFocus.SetActive(isTension);
	}
}
