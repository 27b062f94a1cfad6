/*
 * Places a timed target marker on the tension gauge during a fight and plays a gauge-bonus effect
 * when the tension rises past it. Update drives a small state machine. State 0 waits m_fMakeTime
 * seconds and then calls MakePoint(0). In state 1, checkTention, fed tension values, watches for
 * an upward crossing of the marker. State 2 waits 0.5 s and then makes the next, higher marker.
 * brokenHook returns to state 0, and Pause, EndBattle or a disabled bar stop the cycle.
 */
using UnityEngine;

public class SetTheHookMgr : MonoBehaviour {
	public TweenAlpha	Hook_Point_Alpha;
	public UISprite		PointSprite;
	public UISprite		PointFocusSprite;

	private int    m_iCurrentKind		= 0;
	private float  m_fPointValue      	= 0f;
	private float  m_fBeforeValue      	= 0f;
	float m_fMakeTime					= 2.5f;
	
	
	/// <summary>
	/// Found lazily with FindObjectOfType; the first result is cached.
	/// </summary>
	static SetTheHookMgr inst = null;
	public static SetTheHookMgr Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(SetTheHookMgr)) as SetTheHookMgr;
		}
		return inst;
	}
	
	void Start () {
		brokenHook();
	}

	float _FTime = 0;
	int state = 0;	//	0 : 기다림, 1 : 점보임, 2 : 클릭확인완료
	bool pause = false;
	bool isEnable = false;
	/// <summary>
	/// _FTime grows only in states 0 and 2. If MakePoint cannot place a point, it zeroes _FTime and
	/// the wait restarts.
	/// </summary>
	void Update () {
		if (pause || !isEnable)
			return;
		if (state == 0)
		{
			_FTime += Time.deltaTime;
			if (_FTime >= m_fMakeTime)
			{
				MakePoint(0);
			}
		}else if (state == 2)
		{
			_FTime += Time.deltaTime;
			if (_FTime >= 0.5f)
			{
				MakePoint(m_iCurrentKind + 1);
			}
		}

	}

	/// <summary>
	/// The bar is shown and Update enabled only once the base tutorial is over. Clearing
	/// m_fBeforeValue keeps a stale value from producing a false crossing.
	/// </summary>
	public void ResetHook() {
		brokenHook();
		m_fBeforeValue = 0.0f;
		if(HelpMgr.Instance().IsEndBaseTutorial() == false){
			RF2UI_Control.instance().TensionGague_grp.GoSetTheHookBar.SetActive(false);
			isEnable = false;
		}else{
			RF2UI_Control.instance().TensionGague_grp.GoSetTheHookBar.SetActive(true);
			isEnable = true;            
		}
	}
	
	void brokenHook()
	{
		Hook_Point_Alpha.enabled = false;
		PointSprite.gameObject.SetActive(false);
		_FTime = 0f;
		state = 0;
	}

	/// <summary>
	/// Starts the wait 0.5 s short of m_fMakeTime, so with 2.5 s the next point comes after 0.5 s.
	/// </summary>
	public void VipBrokenHook()
	{
        Hook_Point_Alpha.enabled = false;
        PointSprite.gameObject.SetActive(false);
        _FTime = m_fMakeTime - 0.5f;
        state = 0;
	}

	/// <summary>
	/// A point may be placed only if all four checks pass.
	/// </summary>
	private bool isPossMake()
	{
		//	텐션미터가 1 이상되면 만들지 않는다.
		if(Player.Instance().SetTheHookBarValue >= 1f)
			return false;

		//  플리킹 모드일 경우, 만들지 않는다.
        if (BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("Reel_Panel").gameObject.GetComponent<VFX_ReelFlickAction>()._isFlickVignette)
            return false;

        //  게이트가 있을 경우, 만들지 않는다.
        if (BattleUI.Instance().transform.parent.FindChild("UI Root_prefab_Reel").FindChild("SetTheHook_Slider").gameObject.activeSelf)
            return false;

		//	입문 가이드 영역
		if(HelpMgr.Instance().IsEndBaseTutorial() == false)
		{
			return false;
		}

		return true;
	}	
	private bool isTutorialPoint = false;
	/// <summary>
	/// Higher kinds sit further along the gauge. Below rank 20 the point moves left by 0.005 per
	/// missing rank: rank 10 subtracts 0.05, so kind 0 falls in 0.45–0.55.
	/// </summary>
	public void MakePoint(int kind)
	{
		if (!isPossMake())
		{
			_FTime = 0;
			return;
		}
		HelpMgr.Instance().StartTalk(13);

		isTutorialPoint = false;
		m_iCurrentKind 	= kind;

		float  sValue 	= 0f;
		float  eValue 	= 0f;
	
		if (m_iCurrentKind == 0)
			m_fPointValue = Random.Range(0.5f, 0.6f);
		else if (m_iCurrentKind == 1)
			m_fPointValue = Random.Range(0.7f, 0.8f);
		else if (m_iCurrentKind >= 2)
			m_fPointValue = Random.Range(0.9f, 0.95f);
		
		int rank = Player.Instance().Rank;
		if(rank < 20) m_fPointValue -= (0.005f * (20 - rank));
		
		// The fraction maps across the gauge from its left edge. With width 400, x at 0 and value
		// 0.5, the point goes at 0.
		sValue = RF2UI_Control.instance().TensionGague_grp.Tension_gauge.width;
		eValue = RF2UI_Control.instance().TensionGague_grp.Tension_gauge.transform.localPosition.x - sValue/2 + sValue * m_fPointValue;
		this.PointSprite.transform.localPosition = new Vector3(eValue, (float)(490f), 0);
		this.PointSprite.gameObject.SetActive(true);
		PointFocusSprite.gameObject.SetActive(false);

		if (HelpMgr.Instance().IsEndBaseTutorial())	
		{
			Hook_Point_Alpha.ResetToBeginning();
			

			// Kind 0 fades over 3 s, and all later kinds fade over 2 s.
			if (m_iCurrentKind == 0)
				Hook_Point_Alpha.duration = 3f;
			if (m_iCurrentKind == 1)
				Hook_Point_Alpha.duration = 2f;
			if (m_iCurrentKind >= 2)
				Hook_Point_Alpha.duration = 2f;
			
			// While talk 13 is playing, the fade does not start.
			if(HelpMgr.Instance().CheckPlayingTalk(13) == false){
				Hook_Point_Alpha.enabled = true;
				Hook_Point_Alpha.PlayForward();
			}		
	
			state = 1;
			_FTime = 0;
		}
	}
	
	public void checkTention(float tentionValue)
	{
		// A hit needs the previous value below the point minus 0.02 and the current value at or
		// above it. For a point at 0.55 the threshold is 0.53, so going from 0.50 to 0.54 counts.
		// m_fBeforeValue is updated in every state.
		float before = m_fPointValue - 0.02f;
		if (state == 1)
		{
			if (m_fBeforeValue < before && tentionValue >= before)
			{
				Hook_Point_Alpha.enabled = false;
				CreateGetSetTheHookGauge();
				PointSprite.gameObject.SetActive(false);
				_FTime = 0f;
				state = 2;
			}
		}
		m_fBeforeValue = tentionValue;
	}

	public void CreateGetSetTheHookGauge() {
		if(!isPossMake() && !isTutorialPoint)
            return;

		// Kind 0 gives 1, kind 1 gives 2, kind 2 gives 5 and kind 3 gives 6. Lure and reel bonuses
		// are then added, each cut to an int.
		int kindValue = 0;
		if (m_iCurrentKind < 2){
			kindValue = m_iCurrentKind + 1;
		}else{
			kindValue = m_iCurrentKind + 3;
		} 
		kindValue = kindValue + (int)LureManager.Instance().lureData.flickActionPlus + (int)RF2UI_Control.instance().GetReelPlus(2);

		GameObject makeObj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/UI/", "VFX_SetTheHook_GauageGet_grp");
		Transform parentObject = transform.parent;
        makeObj.transform.parent = parentObject;
        makeObj.transform.localPosition = Vector3.zero;
        makeObj.transform.localRotation = Quaternion.identity;
        makeObj.transform.localScale = Vector3.one;

		makeObj.GetComponent<VFX_SetTheHook_GaugeGet>().ShowGetPointEffect(kindValue,PointSprite.transform);
	}

	/// <summary>
	/// Uses a fixed base of 3 plus the same bonuses, placed at the given transform. It ignores
	/// state and isPossMake.
	/// </summary>
	public void CreateBlockCrazyFever(Transform stTransform) {		
		int kindValue = 3;
		kindValue = kindValue + (int)LureManager.Instance().lureData.flickActionPlus + (int)RF2UI_Control.instance().GetReelPlus(2);
		
		GameObject makeObj = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/UI/", "VFX_SetTheHook_GauageGet_grp");
		Transform parentObject = transform.parent;
        makeObj.transform.parent = parentObject;
        makeObj.transform.localPosition = Vector3.zero;
        makeObj.transform.localRotation = Quaternion.identity;
        makeObj.transform.localScale = Vector3.one;
		
		makeObj.GetComponent<VFX_SetTheHook_GaugeGet>().ShowGetPointEffect(kindValue,stTransform);
	}

	public void FinishAlpha()
	{
		brokenHook();
	}

	/// <summary>
	/// Setting pause stops Update. If the fade is running, it is switched to ignore time scale.
	/// </summary>
	public void Pause()
	{
		pause = true;
		if (Hook_Point_Alpha.enabled)
			Hook_Point_Alpha.ignoreTimeScale = true;
	}

	public void Resume()
	{
		pause = false;
		if (Hook_Point_Alpha.enabled)
			Hook_Point_Alpha.ignoreTimeScale = false;
	}

	/// <summary>
	/// State -1 matches no branch in Update or checkTention, so nothing happens until brokenHook or
	/// ResetHook sets state back to 0.
	/// </summary>
	public void EndBattle()
	{
		brokenHook();
		state = -1;
	}
}
