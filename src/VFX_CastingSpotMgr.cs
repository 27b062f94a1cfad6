using UnityEngine;

/// <summary>
/// Ring of cast bonus spots under BattleUI.castSpot. spotPoint[i] shows bonus kind i (the kinds
/// State_Cast names: 0-1 big fish, 2-3 exp, 4-5 strength, 6-7 tension). The ring turns while the
/// player aims; when the cast starts it stops and the spot at the top is the bonus won. One spot
/// is armed per cast, or all of them while IsAllPoint is set (item 411).
/// </summary>
public class VFX_CastingSpotMgr : MonoBehaviour
{
	public GameObject[] spotPoint;
	public float rotateSpeed;

	public bool IsAllPoint;

	private bool bRotation;
	private int armedKind = -1;

	void Update()
	{
		if (bRotation)
		{
			transform.Rotate(0f, 0f, rotateSpeed * Time.deltaTime);
		}
	}

	public void resetBonusPoint()
	{
		armedKind = Random.Range(0, spotPoint.Length);
		ShowSpotPoint();
		setRotation(true);
	}

	public void setRotation(bool isRotation)
	{
		bRotation = isRotation;
	}

	public void toggleSpotPoint()
	{
		ShowSpotPoint();
	}

	/// <summary>
	/// Kind of the armed spot nearest the top of the ring, or -1 when that spot is not armed.
	/// </summary>
	public int getSelectSpotKind()
	{
		float step = 360f / spotPoint.Length;
		float angle = Mathf.Repeat(-transform.localEulerAngles.z, 360f);
		int kind = Mathf.RoundToInt(angle / step) % spotPoint.Length;

		if (IsAllPoint || kind == armedKind)
			return kind;
		return -1;
	}

	void ShowSpotPoint()
	{
		for (int i = 0; i < spotPoint.Length; i++)
		{
			spotPoint[i].SetActive(IsAllPoint || i == armedKind);
		}
	}
}
