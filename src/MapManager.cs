using UnityEngine;

/// <summary>
/// Root of the loaded fishing map (the Map{n}_{mode} prefab); its first child holds the map's
/// scenery objects.
/// </summary>
public class MapManager : MonoBehaviour
{
	private static MapManager inst = null;
	public static MapManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(MapManager)) as MapManager;
		}
		return inst;
	}

	public MapSetting mapSetting;

	private bool bBeginEnd = false;

	void Start()
	{
		bBeginEnd = true;
	}

	/// <summary>
	/// True once the map has finished starting up (its Start has run).
	/// </summary>
	public bool IsBeginEnd()
	{
		return bBeginEnd;
	}
}
