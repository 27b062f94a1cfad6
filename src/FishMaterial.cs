/*
 * Swaps the body and fin materials of a fish model to the set at a given index, applied from
 * matType on Start or on demand; FishManager asks for set 1, and set 0 leaves the prefab's
 * materials alone.
 */
using UnityEngine;

public class FishMaterial : MonoBehaviour {
	
	public enum eMeshMatrialType
	{
		SOURCE = 0,		// 프리팹 재질 유지
		NULL = 1,
	}

	public int matType;
	public GameObject body;
	public GameObject fin;
	public int bodyIndex;
	public Material[] matBody;
	public Material[] matFin;
	// Use this for initialization
	void Start () {
		SetMatrialType(matType);
	}
	
	public void SetMatrialType(int type)
	{
		if (type == 0)
			return;
		matType = type;
		Material[] mat = body.renderer.materials;
		
		if (mat.Length > 1) {
			mat[bodyIndex] = matBody[type];
			// XOR flips 0 and 1, so on a two-material body the slot beside bodyIndex gets the fin
			// material.
			mat[bodyIndex^1] = matFin[type];
		} else {
			mat[bodyIndex] = matBody[type];
		}
		body.renderer.materials = mat;
		
		if (fin != null) {
			fin.renderer.material = matFin[type];
		}
	}
}
