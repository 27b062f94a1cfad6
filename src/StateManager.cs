using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// State machine of the fishing screen: owns one GameSystem per eState, runs the current one each
/// frame, hands it the frame's touches and switches states when they ask for it.
/// </summary>
public class StateManager : MonoBehaviour
{
	private static StateManager inst = null;
	public static StateManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(StateManager)) as StateManager;
		}
		return inst;
	}

	public eState gameState = eState.state_None;
	public eState gamePrevState = eState.state_None;

	private Dictionary<eState, GameSystem> systems = new Dictionary<eState, GameSystem>();
	private GameSystem curSystem = null;
	private bool bChangeState = false;

	void Awake()
	{
		AddSystem<cSystemIdle>(eState.state_Idle);
		AddSystem<cSystemCast>(eState.state_Cast);
		AddSystem<cSystemLure>(eState.state_Lure);
		AddSystem<cSystemBattle>(eState.state_Battle);
		AddSystem<cSystemCatch>(eState.state_Catch);
		AddSystem<cSystemFailed>(eState.state_Failed);
		AddSystem<cSystemResult>(eState.state_Result);
		AddSystem<cSystemReward>(eState.state_Reward);
		AddSystem<cSystemMission>(eState.state_Mission);
		AddSystem<cSystemQuestClear>(eState.state_QuestComplete);
		AddSystem<cSystemNamedFishEvent>(eState.state_NamedFishEvent);
		AddSystem<cSystemPause>(eState.state_Pause);
		AddSystem<cSystemHelpPause>(eState.state_HelpPause);
	}

	/// <summary>
	/// The systems are components of this object, disabled so that only StateManager calls them.
	/// </summary>
	private void AddSystem<T>(eState state) where T : GameSystem
	{
		T system = gameObject.AddComponent<T>();
		system.enabled = false;
		systems[state] = system;
	}

	void Start()
	{
		// 낚시 화면은 대기 상태로 시작
		ChangeState(eState.state_Idle);
	}

	void Update()
	{
		if (bChangeState)
		{
			bChangeState = false;
			if (curSystem != null)
				curSystem.End(gameState);

			systems.TryGetValue(gameState, out curSystem);

			if (curSystem != null)
				curSystem.Start();
		}

		TouchManager.Update();

		Touch[] touches = Input.touches;
		for (int i = 0; i < touches.Length; i++)
		{
			if (curSystem == null)
				break;

			if (touches[i].phase == TouchPhase.Began)
				curSystem.TouchBegin(touches[i]);
			else if (touches[i].phase == TouchPhase.Ended || touches[i].phase == TouchPhase.Canceled)
				curSystem.TouchEnded(touches[i]);
		}

		if (curSystem != null)
			curSystem.Update();
	}

	/// <summary>
	/// gameState names the next state at once; the current state ends and the next one starts at
	/// the beginning of the next frame, so a caller's code after the call still runs in the state
	/// it was in (the last change asked for in a frame is the one made).
	/// </summary>
	public void ChangeState(eState nextState)
	{
		gameState = nextState;
		bChangeState = true;
	}

	/// <summary>
	/// For overlays (pause, help): remembers the current state so ChangePrevState can return to it.
	/// </summary>
	public void SavedChangeState(eState nextState)
	{
		gamePrevState = gameState;
		ChangeState(nextState);
	}

	public void ChangePrevState()
	{
		ChangeState(gamePrevState);
	}
}
