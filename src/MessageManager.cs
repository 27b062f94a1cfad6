using UnityEngine;

public class MessageManager : MonoBehaviour {

	/// <summary>
	/// These values index msgControl, so the array order must match this enum.
	/// </summary>
	public enum UIMsgType
	{
		UIMSG_BITE = 0,
		UIMSG_LINESNAPPED  = 1,
		UIMSG_REEELCHANCE = 2,
		UIMSG_MISSIONSTART = 3
	}
	
	public MessageControl[]		msgControl;
	
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ShowMessage(UIMsgType msg)
	{
		// msgControl needs an entry at every index that is shown.
		msgControl[(int)msg].ShowMessage();
	}
}
