using UnityEngine;

public class InventoryIconRepairUpgrade : MonoBehaviour {

	public GameObject	Go_Text_En;
	public GameObject	Go_Text_Kr;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void ShowTextSet(){
        Go_Text_En.gameObject.SetActive(true);
        Go_Text_Kr.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Runs on every enable, so each reactivation shows the English text and hides the Korean one
	/// again.
	/// </summary>
	void OnEnable(){
		ShowTextSet ();
	}
}
