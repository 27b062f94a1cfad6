/*
 * Keeps two snapshots of this transform's local position, rotation and scale, one for the tension
 * gauge and one for the album, and restores either one on demand. Each Set method must run before
 * its matching Get. Until then the fields hold inspector or zero values, and a zero scale would
 * collapse the object.
 */
using UnityEngine;

public class MyFishState : MonoBehaviour {

	///-----------------------------------------------------
	/// 表示位置
	///-----------------------------------------------------
	//テンション
	public Vector3 Pos_Tension_gague;
	public Vector3 Rot_Tension_gague;
	public Vector3 Scale_Tension_gague;

	public Vector3 Pos_Album_gague;
	public Vector3 Rot_Album_gague;
	public Vector3 Scale_Album_gague;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	// 固定記憶値
	public void SetTensionValue(){
		// Local values are captured, so a restore matches only under the same parent.
		Pos_Tension_gague		= transform.localPosition;
		Rot_Tension_gague		= transform.localEulerAngles;
		Scale_Tension_gague		= transform.localScale;
	}
	
	// テンションゲージ
	public void GetTensinoValue(){
		// Restoring overwrites all three parts of the transform together.
		transform.localPosition    = Pos_Tension_gague;
 		transform.localEulerAngles = Rot_Tension_gague;
		transform.localScale 	   = Scale_Tension_gague;
	}


	// 固定記憶値
	public void SetAlbumValue(){
		Pos_Album_gague		= transform.localPosition;
		Rot_Album_gague		= transform.localEulerAngles;
		Scale_Album_gague	= transform.localScale;	
	}
	
	// アルバム
	public void GetAlbumValue(){
		transform.localPosition    = Pos_Album_gague;
		transform.localEulerAngles = Rot_Album_gague;
		transform.localScale 	   = Scale_Album_gague;
	}
	
}
