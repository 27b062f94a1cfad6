using UnityEngine;

/// <summary>
/// A fishing line drawn through the lineSpot points (1 the line's middle point, 2 the lure end).
/// </summary>
public class FishLineRender : MonoBehaviour
{
	public Transform[] lineSpot;
}
