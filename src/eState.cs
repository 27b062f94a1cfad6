/// <summary>
/// States of the fishing screen. StateManager runs the GameSystem registered for each value;
/// state_None (the default) is the state before the first change and has no system.
/// </summary>
public enum eState
{
	state_None,
	state_Idle,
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
