/*
 * Keeps two saved poses for this object's local transform, slot 0 and slot 1, so it can switch
 * between them. GetTransformValue copies the current local position, Euler rotation and scale into
 * a slot, and SetTransformValue writes a slot back. A slot not captured or set in the Inspector
 * restores zero vectors, including zero scale.
 */
using UnityEngine;

public class Fish_Initialization : MonoBehaviour {

	public Vector3 _AlbumPosition;
	public Vector3 _AlbumRotation;
	public Vector3 _AlbumScale;
	
	public Vector3 _TensionPosition;
	public Vector3 _TensionRotation;
	public Vector3 _TensionScale;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// An index other than 0 or 1 matches no case and leaves both slots unchanged.
	/// </summary>
	public void GetTransformValue(int index){
		switch (index){
		case 0:
			_AlbumPosition = gameObject.transform.localPosition;
			_AlbumRotation = gameObject.transform.localEulerAngles;
			_AlbumScale = gameObject.transform.localScale;
			break;
		case 1: 
			_TensionPosition = gameObject.transform.localPosition;
			_TensionRotation = gameObject.transform.localEulerAngles;
			_TensionScale = gameObject.transform.localScale;
			break;
		}
	}
	
	public void SetTransformValue(int index){
		switch (index){
		case 0:
			gameObject.transform.localPosition = _AlbumPosition;
			gameObject.transform.localEulerAngles = _AlbumRotation;
			gameObject.transform.localScale = _AlbumScale;
			break;
		case 1: 
			gameObject.transform.localPosition = _TensionPosition;
			gameObject.transform.localEulerAngles = _TensionRotation;
			gameObject.transform.localScale = _TensionScale;
			break;
		}
	}
}
