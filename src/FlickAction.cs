/*
 * Drives two flick gauges: a chance gauge with a time-limit bar, and a success gauge with a round
 * bar and a percentage label. StartFlickAnim shows a full chance gauge, resets and hides the
 * success gauge, shows the set-the-hook message and plays a sound. EndFlickAnim hides both gauges
 * and clears that message through message kind 1. SetFlickGaugeValue writes only to the gauges
 * that are active. HideFlickGuage records which gauges were visible, so ShowFlickGuage can restore
 * just those while FlickActionManager allows flick actions.
 */
using UnityEngine;

public class FlickAction : MonoBehaviour 
{
	public VFX_FlickChance prf_fickchange ;
	public VFX_FlickSuccess prf_ficksuccess ;
	private bool isActiveChange;
	private bool isActiveSuccess;
	// Use this for initialization
	void Start () 
	{
		prf_fickchange.gameObject.SetActive(false) ;
		prf_ficksuccess.gameObject.SetActive(false) ;

		prf_fickchange.SetFlickChanceDisable() ; 
		prf_ficksuccess.SetFlickSucceDisable() ; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StartFlickAnim()
	{
		prf_fickchange.gameObject.SetActive(true) ;
		prf_fickchange.Sprite_timelimitbar.fillAmount = 1f;
		prf_fickchange.SetFlickChanceEnable() ;
		prf_ficksuccess.gameObject.SetActive(false);
		prf_ficksuccess.SetFlickSucceDisable() ;
		prf_ficksuccess.sprite_round_bar.fillAmount = 1f;
		prf_ficksuccess.label_Percentage_Value.text = "0" ;
		BattleUI.Instance().SetMsgManager(0, true);
		SoundManager.Instance().PlaySnd(SoundManager.eSoundIndex.Repair, false);
	}
	
	public void EndFlickAnim()
	{
		prf_fickchange.gameObject.SetActive(false) ;
		prf_ficksuccess.gameObject.SetActive(false);
		prf_fickchange.SetFlickChanceDisable() ;
		prf_ficksuccess.SetFlickSucceDisable() ;
		BattleUI.Instance().SetMsgManager(1, false);
	}
	
	public void SetFlickGaugeValue(float v)
	{
		if(prf_fickchange.gameObject.activeSelf){
			prf_fickchange.Sprite_timelimitbar.fillAmount = v;
		}
		
		if(prf_ficksuccess.gameObject.activeSelf){
			prf_ficksuccess.sprite_round_bar.fillAmount = v;
			// The percentage is truncated; for example, v = 0.734 shows "73".
			prf_ficksuccess.label_Percentage_Value.text = string.Empty + (int)(v*100) ;
		}
	}
	
	public void EndFlickGuage()
	{
		prf_fickchange.gameObject.SetActive(false);
		prf_ficksuccess.gameObject.SetActive(false);
		prf_fickchange.SetFlickChanceDisable() ;
		prf_ficksuccess.SetFlickSucceDisable() ;
	}
	
	public void ShowFlickGuage()
	{
		// If HideFlickGuage has not run yet, both flags are false and nothing is shown.
		if(FlickActionManager.Instance().FlickActionEnable){
			if(isActiveChange){
				prf_fickchange.gameObject.SetActive(true);
			}
			
			if(isActiveSuccess){
				prf_ficksuccess.gameObject.SetActive(true);
			}
		}
	}
	public void HideFlickGuage()
	{
		isActiveChange = prf_fickchange.gameObject.activeSelf;
		isActiveSuccess = prf_ficksuccess.gameObject.activeSelf;
		prf_fickchange.gameObject.SetActive(false);
		prf_ficksuccess.gameObject.SetActive(false);
	}
}
