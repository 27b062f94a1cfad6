/*
 * Drives a status value during a fight. StartState seeds the value, picks patterns and takes the
 * clamp range from the caught fish's level. After that, every frame Update adds statePower /
 * stateTime, so the value moves by about statePower over stateTime frames and stays inside the
 * range. Each pattern vector holds three periods; after the third period new time and state
 * patterns are drawn and the UI label is refreshed.
 */
using UnityEngine;

public class FishStateManager : MonoBehaviour {
	private static FishStateManager inst = null;
	public Vector3[] timePattern;
	public Vector3[] statePattern;
	public Vector2[] stateRange;
	private int timePatternIndex;
	private int statepatternIndex;
	private int curFrame;
	private int period;
	
	private bool bStart;
	private int minStatus;
	private int maxStatus;
	
	/// <summary>
	/// These entries are the candidate state pattern indexes drawn at each cycle end, so each must
	/// stay below statePattern's length.
	/// </summary>
	int[] stateTable = new int[] {2, 0, 0, 4, 2, 1, 4, 0, 2, 1, 0, 2, 0, 0, 4, 3, 0, 2, 4, 2, 0, 0, 4, 2, 0, 2, 0, 1, 0, 2, 0, 2, 3, 4, 0, 4, 2, 3, 2, 4, 4, 3, 2, 3, 3, 0, 2, 0, 2, 1, 4, 2, 3, 0, 4, 4, 1, 2, 0, 2, 0, 2, 4, 1, 0, 3, 1, 4, 2, 0, 2, 0, 4, 2, 2, 3, 0, 4, 0, 1, 2, 0, 2, 4, 2, 0, 4, 0, 2, 4, 1, 0, 2, 2, 4, 0, 3, 1, 0, 2};
	
	private float stateValue = 50f;
	
	public static FishStateManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(FishStateManager)) as FishStateManager;
		}
		return inst;
	}
	//돌발,저조,중조,간조,만조
	public float StateValue
	{
		get
		{
			return stateValue;
		}
	}
	
	void Start () {
		stateValue = 50f;
		timePatternIndex = Random.Range(0, 4);
		statepatternIndex = Random.Range(0, 5);
	}
	
	// Update is called once per frame
	void Update () {
		if (bStart) {
			// Period 0, 1 and 2 index the x, y and z of each pattern vector.
			int statePower = (int)statePattern[statepatternIndex][period];
			int stateTime = (int)timePattern[timePatternIndex][period];
			
			// With a power of 30 and a time of 60 the value gains 0.5 per frame, 30 over the whole
			// period; the casts above drop any fractions first.
			stateValue += (float)statePower / (float)stateTime;
			if (stateValue > maxStatus) {
				stateValue = maxStatus;
			} else if (stateValue < minStatus) {
				stateValue = minStatus;
			}
			
			curFrame++;
			if (curFrame >= stateTime) {
				period++;
				if (period >= 3) {
					period = 0;
					timePatternIndex = Random.Range(0, 4);
					statepatternIndex = ExtRandom<int>.Choice(stateTable);
					RF2UI_Control.instance().SetStatusLabel(statepatternIndex);
				}
				curFrame = 0;
			}
		}
	}
	
	public void StartState()
	{
		stateValue = Random.Range(GameData.Instance().statusInitStart, GameData.Instance().statusInitEnd);
		timePatternIndex = Random.Range(0, 4);
		statepatternIndex = Random.Range(0, 5);
		
		int fishGrade = (int)GameData.Instance().fishData.level;
		// The fish level indexes stateRange, whose x is the lower clamp and y the upper.
		minStatus = (int)stateRange[fishGrade].x;
		maxStatus = (int)stateRange[fishGrade].y;
		period = 0;
		curFrame = 0;
		bStart = true;
		RF2UI_Control.instance().SetStatusLabel(statepatternIndex);
	}
	
	public int GetMaxStatus()
	{
		return maxStatus;
	}
}
