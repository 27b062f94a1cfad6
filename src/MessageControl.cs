using UnityEngine;

/// <summary>
/// Base for pop-up messages. Subclasses override ShowMessage and animate while bStartMsg is set.
/// </summary>
public class MessageControl : MonoBehaviour {

	protected bool bStartMsg = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (bStartMsg){

		}
	}
	
	public virtual void ShowMessage()
	{
		bStartMsg = true;
	}
}
