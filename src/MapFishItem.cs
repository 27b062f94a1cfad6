/*
 * Shows one fish in the album: its name, either a grade range or a single grade with a rare icon,
 * and a 3D model placed under FishPoint. SetInfo looks up the fish by id and stores whether it was
 * caught, then calls loadFish, which uses that flag to pick the model's material.
 */
using UnityEngine;

public class MapFishItem : MonoBehaviour {

	public UILabel labFishName;
	public UISprite sprGradeLow;
	public UISprite sprGradeHigh;
	public UISprite sprRareIcon;
	public UISprite sprDash;
	public Transform FishPoint;

	private bool m_bIsCatch;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetInfo(int fishID, bool isCatch) {
		RawFishData rawFishData = GlobalData.Instance().GetFishLoadPathFromID(fishID);
		m_bIsCatch = isCatch;

		labFishName.text = rawFishData.Fishname;

		int grade = (int)rawFishData.level;

		// The range is grade−2 to grade+2, clamped to 0..6, but grade 6 starts at 5. For example,
		// grade 1 gives E to B, and grade 6 gives S to SS.
		int gardeLow = grade - (grade==6 ? 1 : 2);
		int gardeHigh = grade + 2;
		if (gardeLow < 0) gardeLow = 0;
		if (gardeHigh > 6) gardeHigh = 6;

		string[] name = {"246_0_E","246_1_D","246_2_C","246_3_B","246_4_A","246_5_S","246_6_SS"};

		//low
		if (fishID < 500) { 
			// Ids below 500 show a grade range. Ids of 500 and up show their exact grade and the
			// rare icon, and hide the upper grade and the dash.
			sprGradeLow.spriteName = name[gardeLow];
			sprGradeHigh.spriteName = name[gardeHigh];
			
			sprRareIcon.gameObject.SetActive(false);
		} else {
			sprGradeLow.spriteName = name[grade];
			
			sprGradeHigh.gameObject.SetActive(false);
			sprDash.gameObject.SetActive(false);
			sprRareIcon.gameObject.SetActive(true);
		}
		
		loadFish(rawFishData);
	}

	public void loadFish(RawFishData fishData)
	{
		Transform FishPrefab = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Fish_prefab/", fishData.prefabPath).transform;
		// Gravity is turned off on the first child's Rigidbody so the model stays at its album
		// position.
		FishPrefab.GetChild(0).gameObject.GetComponent<Rigidbody>().useGravity = false;
		
		FishPrefab.parent = FishPoint;
		FishPrefab.localPosition = fishData.fishAlbumPosition;
		FishPrefab.localEulerAngles = fishData.fishAlbumRotation;
		
		Vector3 newScale = fishData.fishAlbumScale;
		// The album scale is shrunk to 60%, for example (1, 2, 1) becomes (0.6, 1.2, 0.6).
		newScale *= (0.6f);
		FishPrefab.localScale = newScale;

		if( m_bIsCatch ) {
			FishPrefab.gameObject.GetComponent<FishMaterial>().SetMatrialType((int)FishMaterial.eMeshMatrialType.SOURCE);
		} else {
			FishPrefab.gameObject.GetComponent<FishMaterial>().SetMatrialType((int)FishMaterial.eMeshMatrialType.NULL);
		}
		
		// The whole model tree is moved to FishPoint's layer, since setting it on the root alone
		// would leave the child meshes on their old layers.
		SetLayerRecursively(FishPrefab.gameObject, FishPoint.gameObject.layer);
		
		FishPrefab.gameObject.SetActive(true);
	}
	
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (null == obj)
		{
			return;
		}
		
		obj.layer = newLayer;
		
		foreach (Transform child in obj.transform)
		{
			if (null == child)
			{
				continue;
			}
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}
}
