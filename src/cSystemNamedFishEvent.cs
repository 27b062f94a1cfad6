using UnityEngine;

/// <summary>
/// 네임드 이벤트 피쉬 출현 처리
/// </summary>
public class cSystemNamedFishEvent : GameSystem
{
	/// <summary>
	/// This alternates on each entry. A count of 0 becomes 1. A count that is already set clears
	/// the appearance flag and resets the count to 0. The next frame goes back to idle.
	/// </summary>
	public override void Start()
	{
		bool popUpEnd = GameData.Instance().NamedFishCount == 0;
		if (popUpEnd == false)
		{
			GameData.Instance().NamedFishAppeared = false;
			GameData.Instance().NamedFishCount = 0;
		}
		else
		{
			GameData.Instance().NamedFishCount = 1;
		}

		CameraManager.Instance().Pause();
		RodManager.Instance().Pause();

	}

	public override void Update()
	{
		StateManager.Instance().ChangeState(eState.state_Idle);
	}

	public override void End(eState nextState)
	{
		CameraManager.Instance().Resume();
		RodManager.Instance().Resume();
	}

    public override void TouchEnded(UnityEngine.Touch touch)
    {
    }
}
