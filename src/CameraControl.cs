using UnityEngine;

/// <summary>
/// Sits on the map camera that CameraManager.Begin parents under itself. The camera turns with
/// the rod's sideways swing, limited to maxAngle degrees, unless paused.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public RodControl rodControl;
	public int maxAngle;
	public bool Pause;

	private Quaternion orgRotation;

	void Awake()
	{
		orgRotation = transform.localRotation;
	}

	void Update()
	{
		if (Pause || rodControl == null)
			return;

		float angle = Mathf.Clamp(rodControl.GetRodAngleY(), -maxAngle, maxAngle);
		transform.localRotation = orgRotation * Quaternion.Euler(0f, angle, 0f);
	}

	public void ResetCamera()
	{
		transform.localRotation = orgRotation;
	}
}
