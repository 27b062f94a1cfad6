/*
 * Drives the battle preview of a hooked fish or item and the battle camera's field of view. Update
 * does nothing until an object tagged MapCamera exists. After that, each frame it shows or hides
 * the tension gauge by game state and moves the spawned object through zoom-in, zoom-out and jump
 * phases, tracked by three flags. It also sets the field of view from tension or power mode.
 * ShowOnBattleFishOrItem creates trf_BatttleFish; FishJump and CheckLinePoint act on it
 * afterwards, and ShowOffBattleFishOrItem destroys it. Ids of 900 and up are handled as items, and
 * lower ids as fish loaded from asset bundles.
 */
using UnityEngine;

public class Fish_Preview : MonoBehaviour {
	public Camera preViewCamera = null;
	
	//--- for ITEM
	public GameObject CatchItem = null;
	public Transform Rod_Edge = null;
	public Transform Line_Point = null;
	public AnimationClip[] fish_jumpAni = null;
	public AnimationClip[] fish_resultAni = null;
	
	private float m_CameraZoomInTime = 0f;
	private float m_CameraZoomInTime_Limit = 1f;
	private int m_iSelectAni_Idx = -1;
	private bool b_Item = false;
	
	private string strAniName2 = System.String.Empty;
	private int m_iFishId;
	
	public FishLineRender _fishLineRender;
	public Transform Lure;
	public Transform CameraPivot;
	
	private static Fish_Preview inst = null; 
	/// <summary>
	/// Finds the first Fish_Preview in the scene and caches it, so later calls skip the search;
	/// returns null if there is none.
	/// </summary>
	public static Fish_Preview Instance()
	{
		if(inst == null)
		{
			inst = FindObjectOfType(typeof(Fish_Preview)) as Fish_Preview;
			
		}		
		
		return inst;
	}

	// Use this for initialization
	void Start () {
		
		m_iSelectAni_Idx = -1;
		bCanScript = false;
	}
	
	private bool bCanScript = false;
	private bool m_bIsZoomInAniDone = false;
	private bool m_bIsZoomOutAniDone = false;
	private float m_fPowerZoomValue = 0f;
	private bool m_bFishJumpMask = false;
	private bool m_bFishJump = false;
	private FishDamage fishDamage = null;
	
	Transform trf_BatttleFish = null;

	void Update () {
		
		
		// Once a MapCamera-tagged object is found, bCanScript stays true, so the search stops.
		if(bCanScript == false)
		{
			GameObject tmpMapCamera = GameObject.FindGameObjectWithTag("MapCamera");
			if(tmpMapCamera != null)
			{
				bCanScript = true;	
			}
			
			return;
			
		}
		
		if(StateManager.Instance().gameState == eState.state_Battle)
		{		
				ShowOn();
			
		}
		if(StateManager.Instance().gameState != eState.state_Battle)
		{	
			ShowOff();
		}
		
		
		
		
		try
		{
			if(trf_BatttleFish != null)
			{
				
				// Rotate takes Euler degrees, but the values passed are the x, y, z components of
				// the current rotation quaternion, with 270 added to y.
				trf_BatttleFish.LookAt(Rod_Edge);
				
				trf_BatttleFish.Rotate(
				new Vector3( trf_BatttleFish.rotation.x, trf_BatttleFish.rotation.y+270, trf_BatttleFish.rotation.z)
				);
				
				// Zoom-in phase ends when the fish clip stops or the elapsed time reaches the clip
				// length. It then hides the fish, hands the line ends back to the lure and line
				// point, and plays the camera zoom-out.
				if(m_bIsZoomInAniDone == false)					//ZoomIn的動畫還沒跑完
				{
					if(m_iSelectAni_Idx >= 0 && b_Item == false)	//如果是魚
					{
						if(trf_BatttleFish.GetChild(0).animation.isPlaying == false
							|| m_CameraZoomInTime >= m_CameraZoomInTime_Limit )
						{
							
							trf_BatttleFish.gameObject.SetActive(false);
							m_iSelectAni_Idx = -1;
							
							
							_fishLineRender.lineSpot[2] = Lure;
							_fishLineRender.lineSpot[1] = Line_Point;
							
							CameraPivot.GetChild(0).animation.Play("C_ZoomOut_Ani_new");
							// With the limit at zero, the time check passes at once if this branch
							// runs again before the next spawn.
							m_CameraZoomInTime_Limit = 0f;
							m_CameraZoomInTime = 0f;
							m_bIsZoomInAniDone = true;
						}
					}
					else if(b_Item == true)				//如果是道具
					{
						m_bIsZoomInAniDone = true;
						m_bIsZoomOutAniDone = true;
					}
					
					
				}
				else if(m_bIsZoomOutAniDone == false) //ZoomIn的動畫跑完, ZoomOut的動畫還沒跑完
				{
					if(trf_BatttleFish.GetChild(0).animation.isPlaying == false)
					{
						m_bIsZoomOutAniDone = true;
					}
				}
				else if(m_bFishJump == true	&& trf_BatttleFish.GetChild(0).animation.isPlaying == false)
				{
					m_bFishJump = false;
					trf_BatttleFish.gameObject.SetActive(false);	
					
				}
				
				// Counts up in every phase; it is reset only when zoom-in completes and when a
				// fish clip starts.
				m_CameraZoomInTime += Time.deltaTime;
				
				
				
				
				
			}
		}
		catch{}
		
		// In Idle, a narrowed view is set back to 60 at once. If m_bIdleZoomOut is set, the
		// zoom-out clip plays instead, and the flag is cleared when the clip starts.
		if(StateManager.Instance().gameState == eState.state_Idle)
		{
			try
			{
				if(
					CameraPivot.childCount > 0 
					&& CameraPivot.GetChild(0).camera.fieldOfView < 60f)
				{
					if(!RF2UI_Control.instance().m_bIdleZoomOut)
					{
						CameraPivot.GetChild(0).camera.fieldOfView = 60f;
					}
					else
					{
						if(!CameraPivot.GetChild(0).animation.isPlaying)
						{
							CameraPivot.GetChild(0).animation.Play("C_ZoomOut_Ani");
							m_CameraZoomInTime_Limit = 0f;
							RF2UI_Control.instance().m_bIdleZoomOut = false;
						}
						
					}
					 
				}
			}
			catch
			{
				// If any step failed, stop the camera clip and force the default field of view.
				CameraPivot.GetChild(0).animation.Stop();
				Debug.Log("Error C_ZoomOut_Ani Play!!!!!!!!!");
				CameraPivot.GetChild(0).camera.fieldOfView = 60f;
			}
			
		}
		else if(
			m_bIsZoomInAniDone == true 
			&& m_bIsZoomOutAniDone == true 
			&& StateManager.Instance().gameState == eState.state_Battle
			&& CameraPivot.GetChild(0).animation.isPlaying == false)
		{
			GameData gamedata = GameData.Instance();
			Player player  = Player.Instance();
			
			// For example, game tension 30 against player tension 60 gives 0.5.
			float fTension = (gamedata.Tension/player.Tension);
			
			
			// Power zoom rises by 2 per second up to 1. It falls by 0.1 per frame plus 2 per
			// second down to 0.
			if(FlickActionManager.Instance().PowerMode == true)
			{
				if(m_fPowerZoomValue < 1f)
				{
					m_fPowerZoomValue += (Time.deltaTime * 2f);
					if(m_fPowerZoomValue > 1f) m_fPowerZoomValue = 1f;
				}
			}
			else	
			{
				if(m_fPowerZoomValue > 0f)
				{
					m_fPowerZoomValue -= 0.1f;
					m_fPowerZoomValue -= (Time.deltaTime * 2f);
					if(m_fPowerZoomValue < 0f) m_fPowerZoomValue = 0f;
				}
			}
			
			// The field of view is 40 - 30 × max(tension ratio, power zoom). A value of 0.5 gives
			// 25 and 1 gives 10; the value is not clamped.
			float fTmpZoomValue = Mathf.Max(fTension, m_fPowerZoomValue);
			
			try
			{
				if(CameraPivot.childCount > 0)
					CameraPivot.GetChild(0).camera.fieldOfView = (40f - 30f * fTmpZoomValue);
			}
			catch{}
			
		}
		
		
		
		
		
	}
	
	private void ShowOff()
	{
		RF2UI_Control.instance().ShowOffGaugeFish();
	}
	
	private void ShowOn()
	{
			// Items get grade 99, map id 0 and a fixed name. Fish get map id 1 and "FS_" plus the
			// id in three digits, so 7 becomes "FS_007". Ids above 903 leave the name empty.
			int imap_id = 0;
			string str_fishid = string.Empty;
			
			RF2UI_Control.instance().TensionGague_grp.Lable_FishName.text = FishManager.Instance().FishData.Fishname;
			m_iFishId = (int)FishManager.Instance().FishData.id;
			if(m_iFishId >= 900)
			{
				RF2UI_Control.instance().SetTensionFishGrade(99);
				imap_id = 0;
				
				switch(m_iFishId)
				{
					case 900:
						str_fishid = "Can";
					break;
					case 901:
						str_fishid = "Pearl";
					break;
					case 902:
						str_fishid = "TreasureBox";
					break;
					case 903:
						str_fishid = "Bottle";
					break;
				}
				
			}
			else
			{
				imap_id = 1;
				str_fishid = "FS_";
				str_fishid += m_iFishId.ToString("000");
				
			}
			RF2UI_Control.instance().ShowOnGaugeFish(imap_id ,str_fishid, m_iFishId);
	}
	
	public void ShowOnBattleFishOrItem()
	{
		// Destroys the previous object first and resets the phase flags, so each catch starts at
		// zoom-in.
		ShowOffBattleFishOrItem();
		
		m_bIsZoomInAniDone = false;
		m_bIsZoomOutAniDone = false;
		m_fPowerZoomValue = 0f;
		m_bFishJumpMask = false;
		
		int iFishId = (int)FishManager.Instance().FishData.id;
		if(iFishId >= 900)
		{
			RF2UI_Control.instance().BattleResult_grp.iTween_Result_fish.SetShowFaceCamera(false);
			
			b_Item = true;
			
			switch(iFishId)
			{
				case 900:
					// Items are cloned from the child of CatchItem with the matching name.
					trf_BatttleFish = Instantiate(CatchItem.transform.FindChild("Can")) as Transform;
				break;
				case 901:
					trf_BatttleFish = Instantiate(CatchItem.transform.FindChild("Pearl")) as Transform;
				break;
				case 902:
					trf_BatttleFish = Instantiate(CatchItem.transform.FindChild("TreasureBox")) as Transform;
				break;
				case 903:
					trf_BatttleFish = Instantiate(CatchItem.transform.FindChild("Bottle")) as Transform;
				break;
			}
		}
		else
		{
			RF2UI_Control.instance().BattleResult_grp.iTween_Result_fish.SetShowFaceCamera(true);
			
			b_Item = false;
			
			RawFishData fisheyes = GlobalData.Instance().GetFishLoadPathFromID(iFishId);
			GameObject Fish_GO = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/", fisheyes.prefabPath);
			trf_BatttleFish = Fish_GO.transform;
			// Gravity and autoplay are turned off so the fish stays at the line and only the
			// chosen clip plays.
			trf_BatttleFish.GetChild(0).GetComponent<Rigidbody>().useGravity = false;
			trf_BatttleFish.GetChild(0).animation.playAutomatically = false;
			
			// An index of 0 or more marks fish mode for the zoom-in check in Update.
			m_iSelectAni_Idx = (int)fisheyes.index;
			m_CameraZoomInTime_Limit = trf_BatttleFish.GetChild(0).animation.clip.length;
		}
		
		trf_BatttleFish.gameObject.SetActive(true);
		trf_BatttleFish.transform.parent = Line_Point.transform;
		trf_BatttleFish.transform.position = Line_Point.position;
		trf_BatttleFish.localPosition = new Vector3(0f, -0.04f , -0.02f);
		// Scale is multiplied each time, but each spawn is a new instance.
		trf_BatttleFish.localScale *= 0.25f;
		
		trf_BatttleFish.LookAt(Rod_Edge);
		
		trf_BatttleFish.Rotate(
			new Vector3( trf_BatttleFish.rotation.x, trf_BatttleFish.rotation.y-100, trf_BatttleFish.rotation.z)
			);
		
		
		try
		{
			if(b_Item == false && trf_BatttleFish.GetChild(0).animation != null)
			{
				// The default clip runs at speed 10 until ShowOffBattleFishOrItem sets it back to
				// 1.
				trf_BatttleFish.GetChild(0).animation[(trf_BatttleFish.GetChild(0).animation.clip.name)].speed = 10f;
				
				// The third underscore token of the fish clip name is matched against the fourth
				// token of each jump clip. The last match wins, and if nothing matches,
				// strAniName2 keeps its earlier value.
				string strSelfAniName = trf_BatttleFish.GetChild(0).animation.clip.name.Split('_')[2];
				string orgAniName = string.Empty;
			
				for(int i =0; i< fish_jumpAni.Length; i++)
				{
					orgAniName = fish_jumpAni[i].name.Split('_')[3];
					if(strSelfAniName.Equals(orgAniName) == true)
					{
						trf_BatttleFish.GetChild(0).animation.AddClip(fish_jumpAni[i], fish_jumpAni[i].name);
						strAniName2 = fish_jumpAni[i].name;
					}
		
				}
				
				trf_BatttleFish.GetChild(0).animation.clip =  trf_BatttleFish.GetChild(0).animation.GetClip(strAniName2);
				
				trf_BatttleFish.GetChild(0).animation.Play();
				
				m_CameraZoomInTime = 0f;
				m_CameraZoomInTime_Limit = trf_BatttleFish.GetChild(0).animation.clip.length;
				
				// During zoom-in, both line ends follow the fish's second grandchild.
				_fishLineRender.lineSpot[1] = _fishLineRender.lineSpot[2] = trf_BatttleFish.GetChild(0).GetChild(1).transform;
				
				CameraPivot.GetChild(0).animation.Play("C_ZoomIn_Ani_new");
			}
			else if(b_Item == true)
			{
				trf_BatttleFish.gameObject.SetActive(false);
			}
		}
		catch{}
	}
	
	public void ShowOffBattleFishOrItem()
	{
			// Resets the clip speed before destroying the object and clears the index that marks
			// fish mode.
			if(trf_BatttleFish != null)
			{
				try
				{
					if(trf_BatttleFish.GetChild(0).animation != null)
					{
						trf_BatttleFish.GetChild(0).animation[(trf_BatttleFish.GetChild(0).animation.clip.name)].speed = 1f;
					}
				}
			catch{}
				
				Destroy(trf_BatttleFish.gameObject); 
				
				trf_BatttleFish = null;
				m_iSelectAni_Idx = -1;
			}	
	}
	
	public void FishJump()
	{
		// Fires at most once per spawn, only after both phases; only ShowOnBattleFishOrItem clears
		// the mask.
		if(m_bFishJumpMask == false 
			&& m_bIsZoomInAniDone == true
			&& m_bIsZoomOutAniDone == true)
		{
			m_bFishJumpMask = true;
			if((int)FishManager.Instance().FishData.id < 900)
			{
				m_bFishJump = true;
				trf_BatttleFish.gameObject.SetActive(true);
				trf_BatttleFish.GetChild(0).animation.clip =  trf_BatttleFish.GetChild(0).animation.GetClip(strAniName2);
				trf_BatttleFish.GetChild(0).animation.Play();
			}

		}	
	}
	
	public Transform CheckLinePoint()
	{
		// Gives the fish's line attach point only while a jump is running; otherwise returns null.
		if(m_bFishJump == true)
		{
			Transform result_1 = trf_BatttleFish.GetChild(0);
			Transform result_2 = result_1.GetChild(1);
			return result_2;
		}
		else 
			return null;
	}
	
	public AnimationClip GetResultFishAni(string orgClipName)
	{
		
		// Uses the same token matching as the jump clips but returns the first match from
		// fish_resultAni, or null. Names with too few underscore parts throw.
		string strSelfAniName = orgClipName.Split('_')[2];
		string strAniName = string.Empty;
			
		for(int i =0; i< fish_resultAni.Length; i++)
		{
			strAniName = fish_resultAni[i].name.Split('_')[3];
			if(strSelfAniName.Equals(strAniName) == true)
			{
				return fish_resultAni[i];
			}
		
		}
		
		return null;
	}
	
}
