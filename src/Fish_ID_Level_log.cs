using UnityEngine;

/// <summary>
/// Builds one line per child from its FishData id and level; every child must carry a FishData or
/// GetComponent returns null and the loop throws.
/// </summary>
public class Fish_ID_Level_log : MonoBehaviour {

	// Use this for initialization
	
	void Start () {
		string outString = string.Empty;
		for(int j=0; j<this.transform.childCount; j++)
		{
			FishData fishdata = this.transform.GetChild(j).GetComponent<FishData>();
			// The string is built but never written anywhere, so Start has no visible effect.
			outString +="id "+ fishdata.id + " level "+fishdata.level +"\n";

		}
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
