/*
 * View side of the map-select screen, driven by SelectMapControl. StartUI reparents the panel, has
 * RF2UI_Control show the select map, and destroys objects tagged TitleTag, MapCamera and
 * CheckFBID. EndUI removes the panel and the TagMapSelect object. Each frame, Update copies the
 * music volume setting onto the control's audio, and MapSoundPlay swaps per-map clips on this
 * object's audio. The TouchObject methods have empty bodies.
 */
using UnityEngine;

public class SelectMapUI : MonoBehaviour, TouchObject 
{
	public SelectMapControl selectMapControl = null;
	public SelectMapPanelEvent selectmapPanelEvent = null;
	public SelectMapPanel selectmapPanel = null;

	public AudioClip[] mapSnd;
	
	// Use this for initialization
	void Awake () 
	{
			
	}
	
	void Start()
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Requires selectMapControl, which is set in SelectMapControl.StartUI, before the first
		// Update.
		selectMapControl.audio.volume = SettingData.Instance().musicVolume;
	}


	public void StartUI()
	{
		selectmapPanel.SetParent();
		RF2UI_Control.instance().ShowSelectMap();
		NGUITools.Destroy(GameObject.FindGameObjectWithTag("TitleTag"));
		NGUITools.Destroy(GameObject.FindGameObjectWithTag("MapCamera"));
		NGUITools.Destroy(GameObject.FindGameObjectWithTag("CheckFBID"));
	}
	
	public void EndUI()
	{
		Destroy( selectmapPanel.gameObject );
				
		GameObject tag = GameObject.FindWithTag("TagMapSelect");
		if (tag != null)
			Destroy(tag);
	}
		
	public void ExModeButtonEnable(bool bEnable)
	{
		
	}

	/// <summary>
	/// Always stops the current clip first; with bPlay false the method only stops, otherwise index
	/// must be a valid position in mapSnd.
	/// </summary>
	public void MapSoundPlay(bool bPlay, int index)
	{
		if (this.audio.isPlaying == true)
		{
			this.audio.Stop();
		}

		if (bPlay == false)
		{
			return;
		}

		this.audio.volume = SettingData.Instance().musicVolume;
		this.audio.clip = mapSnd[index];
		
		this.audio.Play();
	}	
	
	public void TouchEnabled(bool bEnable)
	{
	}

	public void TouchBegin(Touch touch)
	{
	}
	
	public void TouchMoved(Touch touch)
	{	
	}

	public void TouchEnded(Touch touch)
	{
	}

	//button event
	public void SelectMapUI_BackBTN()
	{
		EndUI();	
		GameMain.Instance().ChangeScene(GameMain.SceneNum.Title);	
	}	
}
