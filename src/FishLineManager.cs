using UnityEngine;

/// <summary>
/// The fishing line of the battle scene: moves the points it is drawn through while casting and
/// fighting, and puts them back in place afterwards.
/// </summary>
public class FishLineManager : MonoBehaviour
{
	private static FishLineManager inst = null;
	public static FishLineManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(FishLineManager)) as FishLineManager;
		}
		return inst;
	}

	public FishLineRender lineRender;	// 낚시줄
	public Transform linePoint;			// 줄 가운데 처지는 점

	private Transform[] points;
	private Vector3[] startPos;

	void Awake()
	{
		points = (Transform[])lineRender.lineSpot.Clone();
		startPos = new Vector3[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			if (points[i] != null)
				startPos[i] = points[i].localPosition;
		}
	}

	/// <summary>
	/// Moves line point index to a world position.
	/// </summary>
	public void SetLinePoint(int index, Vector3 pos)
	{
		points[index].position = pos;
	}

	/// <summary>
	/// Puts every line point back where it sits in the scene (on the rod and the lure).
	/// </summary>
	public void ResetLinePoint()
	{
		for (int i = 0; i < points.Length; i++)
		{
			if (points[i] != null)
				points[i].localPosition = startPos[i];
		}
	}
}
