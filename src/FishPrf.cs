using UnityEngine;

/// <summary>
/// Root of the fish preview models (RF2UI_Control.FishPrf). cSystemIdle clears its children and
/// this flag when a new cast starts.
/// </summary>
public class FishPrf : MonoBehaviour
{
	public bool makeFishInstance;
}
