/*
 * Moves and animates the map object through hide, show and idle clips. Awake records two
 * positions, posHide and posShow, which differ only in z, and scales the object for the device or
 * screen ratio. AniStart maps clip names to states (1 hide, 2 show, 3 idle) and places the object
 * at posShow for show and idle. Update then watches for a clip to finish: after hide it returns
 * the object to posHide, and after show it starts idle. All of this runs only while the current
 * scene is MapSelect.
 */
using UnityEngine;

public class SelectMapMapObj : MonoBehaviour 
{
	Vector3 posShow;
	Vector3 posHide;

	Animation mapAnies = null;	
	int currState = 0;

	public int ANI_STATE
	{
		get
		{
			return currState;
		}
	}

	void Awake()
	{
		mapAnies = GetComponent<Animation>();

		posHide = this.gameObject.transform.localPosition;
		posShow = this.gameObject.transform.localPosition;
		posShow.z = -200;

		if(Support.B_ZENMETOR == false)
		{
			if (GlobalData.Instance().DeviceModel == 2)
			{
				Vector3 scale = gameObject.transform.localScale;
				Vector3 pos = gameObject.transform.localPosition;
				
				float ascpect = GlobalData.Instance().AsRatio;
				
				if (ascpect < 1.15f && GlobalData.Instance().Excetion)
				{
					scale.x *= ascpect;
					scale.y *= ascpect;
					transform.localScale = scale;
					
					pos = posShow;
					posShow = pos;					
				}
			}
		}
		else
		{
			float w = Screen.width;
			float h = Screen.height;
			float currRatio = h/w;
			// Screen ratio compared with 1.5; for example, 1536x2048 gives h/w 1.333 and baseRatio
			// 1.125, so scale is 0.675 and y is -393.75, while 1080x1920 gives 0.844 and takes the
			// else branch.
			float baseRatio = 1.5f/currRatio;

			if (baseRatio >= 1f)
			{
				this.transform.localScale = new Vector3(0.6f * baseRatio, 0.6f * baseRatio, 1f);
				Vector3 newPos = this.transform.localPosition;

				newPos.y = -(350f * baseRatio);
				this.transform.localPosition = newPos;				
			}
			else
			{
				Vector3 scale = gameObject.transform.localScale;
				float ascpect = GlobalData.Instance().AsRatio;
				scale.x *= ascpect;
				scale.y *= ascpect;
				transform.localScale = scale;
				
				Vector3 pos = this.transform.localPosition;
				pos.y = -486.84445f;
				this.transform.localPosition = pos;
			}

			// Both positions are captured again after repositioning, so hiding returns to the
			// adjusted spot rather than the prefab's.
			posHide = this.gameObject.transform.localPosition;
			posShow = this.gameObject.transform.localPosition;
			posShow.z = -200;
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (GameMain.Instance().CurrentScene == GameMain.SceneNum.MapSelect)
		{	
			if (currState == 1)
			{
				if (!mapAnies.isPlaying)
				{
					Vector3 newPos = gameObject.transform.localPosition;
					
					newPos = posHide;
									
					gameObject.transform.localPosition = newPos;
					currState = 0;
				}
			}
			else if (currState == 2)
			{
				if (!mapAnies.isPlaying)
				{
					// AniStart sets the state to 3, but the next line overwrites it with 0, so
					// ANI_STATE reads 0 while idle plays.
					AniStart("idle");
					currState = 0;
				}
			}
		}
	}

	public void AniStart(string name)
	{	
		if (GameMain.Instance().CurrentScene != GameMain.SceneNum.MapSelect)
			return;
		
		if (name == null)
			return;
		
		if(mapAnies.IsPlaying(name))
			return;
		
		// Any other name leaves newState at -1; the clip still plays, but the object is not moved
		// to posShow.
		int newState = -1;
		
		// The running clip is stopped before the state comparison, so a request that matches the
		// current state still stops playback.
		if(mapAnies.isPlaying == true)
			mapAnies.Stop();
		
		if (name == "hide")
			newState = 1;
		else if (name == "show")
			newState = 2;
		else if (name == "idle")
			newState = 3;	
		
		if (newState == currState)
			return;
		
		currState = newState;
		
		if(currState == 2 || currState == 3) // show, idle
		{
			Vector3 newPos = gameObject.transform.localPosition;
			
			newPos = posShow;
			
			gameObject.transform.localPosition = newPos;			
		}
		
		mapAnies.Play(name);
	}

	public void Hide()
	{
		// No-op while hide is already in progress.
		if (currState == 1)
			return;
		AniStart("hide");
	}
}
