/*
 * Plays the fish-lift sequence. ShowFishLift picks the big or small template whose name matches
 * the current fish id, clones it under the matching spawn point, hooks it to that size's fishing
 * line, then starts the root animation. ShowBig or ShowSmall switches between the two sets of four
 * objects and plays the matching sound. Update watches the clip, and once it stops, AllOff
 * destroys the clone and line endpoint, rewinds, silences audio and moves to the result state.
 */
using UnityEngine;

public class LiftAniManager : MonoBehaviour
{
	public	Animation		RootAni;
	
	public	Transform		Dummy_Spawn_Big, Dummy_Spawn_Small;
	
	public	Transform		FishLift_big_group, FishLift_small_group;
	
	public	GameObject[]	Go_Big;
	public	GameObject[]	Go_Small;
	
	private	Transform		fish_dummy = null;
	
	private	bool			bAni = false;
	
	public	AudioClip		soundBig;
	public	AudioClip		soundSmall;
	public	AudioSource		soundRoot;
	
	public	FishLineRender	Line_Big, Line_Small;
	
	private	bool			bIsTakeThumnail = false;
	private	float			thumnailTimer = 0.0f;
	
	#region Singleton Pattern
	static	LiftAniManager	inst=null;
	
	/// <summary>
	/// Looks up the scene instance on the first call and caches it; if none exists the lookup
	/// returns null.
	/// </summary>
	public static LiftAniManager Instance()
	{
		if(inst==null)
		{
			inst = FindObjectOfType(typeof(LiftAniManager)) as LiftAniManager;
		}
		return inst;
	}
	#endregion
	
	// Use this for initialization
	void Start ()
	{}
	
	// Update is called once per frame
	void Update ()
	{
		// Polled every frame; clearing bAni first makes AllOff run only once, on the first frame
		// after the clip stops.
		if(bAni &&
		  !RootAni.IsPlaying("F_Lift_Ani_CamAndSpawnPoint"))
		{
			
			bAni = false;
			AllOff();
			
		}
	}
	
	public void PlayAni()
	{
		RootAni.Play("F_Lift_Ani_CamAndSpawnPoint");
		
		bAni = true;
		
		
		// Ids of 900 and above skip the result-fish white-out.
		if((int)GameData.Instance().fishData.id < 900)
		{
			RF2UI_Control.instance().BattleResult_grp.iTween_Result_fish.WhiteOut();
		}
		
		bIsTakeThumnail = false;
		thumnailTimer = 0.0f;
	}
	
	public void AllOff()
	{
		// Go_Big and Go_Small must each hold at least four entries.
		for(int i=0; i<4; ++i)
		{
			Go_Big[i].SetActive(false);
			Go_Small[i].SetActive(false);
		}
		
		// Endpoints are destroyed and nulled so the next ShowFishLift starts without a stale
		// reference.
		if(Line_Big.lineSpot[2] != null)
		{
			DestroyObject(Line_Big.lineSpot[2].gameObject);
			Line_Big.lineSpot[2] = null;
		}
		if(Line_Small.lineSpot[2] != null)
		{
			DestroyObject(Line_Small.lineSpot[2].gameObject);
			Line_Small.lineSpot[2] = null;
		}
		
		if(fish_dummy != null)
		{
			DestroyObject(fish_dummy.gameObject);
			fish_dummy = null;
		}
		
		
		// Camera Action 복구
		RootAni.Rewind();
		
		// Sound off and clear;
		if(soundRoot.isPlaying)	soundRoot.Stop();
		
		
		// Finishing the lift always hands control to the result state.
		StateManager.Instance().ChangeState(eState.state_Result);
	}
	
	#region ShowBig & ShowSmall
	public void ShowBig()
	{
		for(int i=0; i<4; ++i)
		{
			Go_Big[i].SetActive(true);
			Go_Small[i].SetActive(false);
		}
		
		// set Sound
		soundRoot.volume = SettingData.Instance().soundVolume;
		soundRoot.clip = soundBig;
		soundRoot.Play();
	}
	
	public void ShowSmall()
	{
		for(int i=0; i<4; ++i)
		{
			Go_Big[i].SetActive(false);
			Go_Small[i].SetActive(true);
		}
		
		// set Sound
		soundRoot.volume = SettingData.Instance().soundVolume;
		soundRoot.clip = soundSmall;
		soundRoot.Play();
	}
	#endregion
	
	public void ShowFishLift()
	{
		// 1. 어떤 거 사용할 건 지 검사
		GameData inst = GameData.Instance();
		int nFishId = (int)inst.fishData.id;
		string sId = nFishId.ToString();
		// Pads ids below 10 to two digits, so 7 becomes "07", to match the second
		// underscore-separated token of each child name.
		if(nFishId < 10)	sId = "0"+sId;
		
		int nIndex = 0;
		
		bool	bSmall = true;
		int		n;
		
		string[]	sArr;
		// Every child is checked, so if several names match, the last one wins.
		for(n=0; n<FishLift_small_group.childCount; ++n)
		{
			sArr = FishLift_small_group.GetChild(n).name.Split(new char[] {'_'});

			if(sArr[1].Equals(sId))
			{
				bSmall = false;
				nIndex = n;
			}
		}
		
		// 큰 물고기가 필요한 경우
		if(bSmall)
		{
			for(n=0; n<FishLift_big_group.childCount; ++n)
			{
				sArr = FishLift_big_group.GetChild(n).name.Split(new char[] {'_'});
				
				if(sArr[1].Equals(sId))
				{
					bSmall = true;		// big이면 small 값을 true로 해서 큰 물고기 판별하자.
					nIndex = n;
				}
			}
		}
		
		// Removes any clone left from an earlier call before making a new one.
		if(fish_dummy != null)
		{
			DestroyObject(fish_dummy.gameObject);
			fish_dummy = null;
		}
		
		// 2. 복제
		if(bSmall)
		{
			//큰 물고기
			ShowBig();
			
			fish_dummy = (Transform)Instantiate(FishLift_big_group.GetChild(nIndex));
			fish_dummy.parent = Dummy_Spawn_Big;
			// Copies the template's local transform, so the clone sits relative to its spawn point
			// the way the template sits in its group.
			fish_dummy.localPosition = FishLift_big_group.GetChild(nIndex).localPosition;
			fish_dummy.localRotation = FishLift_big_group.GetChild(nIndex).localRotation;
			fish_dummy.localScale = FishLift_big_group.GetChild(nIndex).localScale;
			
			//OnFishLinePoint에 적용
			if(fish_dummy.childCount > 1)	Line_Big.lineSpot[2] = fish_dummy.GetChild(fish_dummy.childCount-1);
			else							Line_Big.lineSpot[2] = fish_dummy;
		}
		else
		{
			// 작은 물고기
			ShowSmall();
			
			fish_dummy = (Transform)Instantiate(FishLift_small_group.GetChild(nIndex));
			fish_dummy.parent = Dummy_Spawn_Small;
			fish_dummy.localPosition = FishLift_small_group.GetChild(nIndex).localPosition;
			fish_dummy.localRotation = FishLift_small_group.GetChild(nIndex).localRotation;
			fish_dummy.localScale = FishLift_small_group.GetChild(nIndex).localScale;
			
			//OnFishLinePoint에 적용
			if(fish_dummy.childCount > 1)	Line_Small.lineSpot[2] = fish_dummy.GetChild(fish_dummy.childCount-1);
			else							Line_Small.lineSpot[2] = fish_dummy;
		}
		
		// 3. 애니메이션 플레이
		PlayAni();
	}
}
