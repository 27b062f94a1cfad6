/*
 * Tracks two consent toggles and proceeds only when both are on: it stores AgreeTerm as 1 in
 * EncryptedPlayerPrefs, destroys this object and calls Title.Instance.CheckABVersion. Turning a
 * toggle off only clears its flag. OnDestroy clears both labels and asks the Facebook login UI, if
 * present, to unload resources.
 */
using UnityEngine;
using Facebook;

public class TermPolicy : MonoBehaviour {
	
	public UILabel term;
	public UILabel policy;
		
	private bool bPolicy;
	private bool bTerm;
	
	public void OnTogglePolicy()
	{
		bPolicy = UIToggle.current.value;
		CheckTermPolicy();	
	}
	
	public void OnToggleTerm()
	{
		bTerm = UIToggle.current.value;	
		CheckTermPolicy();	
	}
	
	void CheckTermPolicy()
	{
		if (bPolicy && bTerm)
		{
			EncryptedPlayerPrefs.SetInt("AgreeTerm", 1);
			NGUITools.Destroy(gameObject);
			
			Title.Instance.CheckABVersion();
		}
	}
	
	void OnDestroy()
	{
		term.text = string.Empty;
		policy.text = string.Empty;
		if(FaceBookID_Login_NGUI.Instance != null)
			FaceBookID_Login_NGUI.Instance.CheckUnLoadResource();
	}
}
