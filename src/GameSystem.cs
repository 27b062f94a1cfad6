using UnityEngine;

/// <summary>
/// Base of the fishing states (cSystem*). StateManager keeps one of each as a disabled component,
/// so the engine never runs them itself, and calls these hooks for the current state only.
/// </summary>
public class GameSystem : MonoBehaviour
{
	/// <summary>
	/// The state has been entered.
	/// </summary>
	public virtual void Start()
	{
	}

	/// <summary>
	/// One frame while the state is current.
	/// </summary>
	public virtual void Update()
	{
	}

	/// <summary>
	/// The state is left for nextState.
	/// </summary>
	public virtual void End(eState nextState)
	{
	}

	public virtual void TouchBegin(Touch touch)
	{
	}

	public virtual void TouchEnded(Touch touch)
	{
	}
}
