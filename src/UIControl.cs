using UnityEngine;

/// <summary>
/// Base class for screen controllers. uiObject is the screen's UI root, and subclasses override
/// StartUI and EndUI.
/// </summary>
public class UIControl : MonoBehaviour
{
	public GameObject uiObject = null;
	public bool bEnable = false;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public virtual void StartUI()
	{
	}

	public virtual void EndUI()
	{
	}
}
