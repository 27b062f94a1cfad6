/// <summary>
/// States of the fishing screen. StateManager runs the GameSystem registered for each value;
/// state_Idle is the default (0), the state the code compares with 0 (RF2UI_Popup_Control's
/// popup 38, lureControl's default(eState)); state_None is the state before the first change and
/// has no system.
/// </summary>
public enum eState
{
	state_Idle,
	state_None,
	state_Cast,
	state_Lure,
	state_Battle,
	state_Catch,
	state_Failed,
	state_Result,
	state_Reward,
	state_Mission,
	state_QuestComplete,
	state_NamedFishEvent,
	state_Pause,
	state_HelpPause,
}
