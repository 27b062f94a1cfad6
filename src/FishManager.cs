/*
 * Tracks the one fish or item currently on the line and builds its scene object at the lure.
 * SelectFish copies the caught values into a fresh original from GlobalData and then spawns the
 * model through SetFishObject. SetFishObject hands the model's child rigidbody to LureManager.
 * SelectItem only records the data and spawns nothing. ShowFishObject and RestFishObject act on
 * the object SetFishObject built, so they need it to have run first, and SelectNamedFish
 * separately writes a named fish id and map into GameData.
 */
using UnityEngine;

public class FishManager : MonoBehaviour {
	private static FishManager inst = null;
	
	public GameObject fishObject;
	
	public int fishId;
	
	private FishData fishData;
	private Transform childObject;
	
	private Vector3 startPos;
	
	public static FishManager Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(FishManager)) as FishManager;
		}
		return inst;
	}
	
	public FishData FishData
	{
		get
		{
			return fishData;
		}
	}
	
	public Vector3 StartPos
	{
		set
		{
			startPos = value;
		}
		get
		{
			return startPos;
		}
	}
	
	public void SelectFish(FishData data, Transform lure)
	{
		fishId = data.id;
		fishData = GlobalData.Instance().GetFishDataOriginal(fishId);
		
		data.CloneData(fishData);
		SetFishObject(lure);
	}
	
	public void SelectItem(FishData item, Transform lure)
	{
		fishId = item.id;
		fishData = item;
	}
	
	public void SetFishObject(Transform lure)
	{
		// Ids of 900 and above use the data's own prefab, keeping its scale, and then destroy the
		// data's GameObject; lower ids share the UI fish prefab.
		if (fishId >= 900) {
			fishObject = Instantiate(fishData.prefabObject) as GameObject;
			childObject = fishObject.transform.GetChild(0);
			childObject.position = lure.position;
			childObject.parent = lure.parent;
			// The prefab scale is multiplied by the data scale and 0.6, so a scale of 2 gives 1.2
			// times the prefab size.
			childObject.localScale = childObject.localScale * (float)fishData.scale * 0.6f;
			// 나무판자 프리팹 각도 변경
			if (fishId == 901) {
				childObject.eulerAngles = new Vector3(0f, -90f, 90f);
			}
			
			Destroy(fishData.gameObject);
		} else {
			fishObject = Instantiate(RF2UI_Control.instance().FishPrf.gameObject) as GameObject;
			FishMaterial fm = fishObject.GetComponent<FishMaterial>();
			fm.SetMatrialType(1);
			
			childObject = fishObject.transform.GetChild(0);
			childObject.position = lure.position;
			childObject.parent = lure.parent;
			// This starts from Vector3.one, so the prefab's own scale is replaced rather than
			// multiplied.
			childObject.localScale = Vector3.one * (float)fishData.scale * 0.6f;
			childObject.eulerAngles = new Vector3(0f, 0f, 90f);
		}
		
		childObject.rigidbody.position = lure.position;
		if (childObject.animation) {
			childObject.animation.Stop();
		}
		LureManager.Instance().SetFishObject(childObject.rigidbody);
	}
	
	public void SetItemObject(Transform lure)
	{
	}
	
	public void ShowFishObject(bool bShow)
	{
		FishMaterial fm = fishObject.GetComponent<FishMaterial>();	
		fm.body.renderer.enabled = bShow;
		fm.fin.renderer.enabled = bShow;
		
		if (bShow) {
			// Without an animation this returns early, so gravity is not switched on.
			if (childObject.animation == null) {
				return;
			}
			childObject.rigidbody.useGravity = true;
			childObject.animation.Stop();
		}
		
	}
	
	public void RestFishObject()
	{
		if (fishObject != null) {
			// The child was moved under the lure's parent, so it is put back under the root first;
			// otherwise destroying the root would leave the child in the scene.
			childObject.parent = fishObject.transform;
			Destroy(fishObject);
		}
		fishData = null;
		fishObject = null;
	}
	
	// 네임드 물고기 아이디 셋팅
	public void SelectNamedFish()
	{
		int openExMap = Player.Instance().OpenExMap;
		// This gives 0 to OpenExMap, with both ends half as likely as the inner values; 7 or more
		// is clamped to 6 because the table has seven rows.
		openExMap = Mathf.RoundToInt(Random.value * openExMap);
		if (openExMap >= 7)
			openExMap = 6;
		
		int[,] namedFish = new int[,] { {500, 501, 502}, {500, 503, 504}, {500, 505,506}, {500, 507, 508}, {500, 509, 510}, {500, 511, 512},{500 , 513, 514}
		};
		
		// Rounding Random.value * 3 gives 0 with about 1/6 chance, 1 and 2 with about 1/3 each,
		// and 3 with about 1/6, and the 3 is folded into 2, so the last column is picked about
		// half the time.
		int fishIndex = Mathf.RoundToInt(Random.value * 3f);
		if (fishIndex >= 3)	fishIndex = 2;
		int namedFishid = namedFish[openExMap, fishIndex];
		GameData.Instance().NamedFishID = namedFishid;
		GameData.Instance().NamedFishMap = openExMap;
	}
}
