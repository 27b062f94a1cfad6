/*
 * Keeps one static asset bundle that every caller shares. Assets are loaded from it by name and
 * type, and prefabs are instantiated from those assets. DestroyBundle unloads the bundle with
 * false, so objects already loaded from it stay alive.
 */
using UnityEngine;

public class AssetBundleMgr : MonoBehaviour
{
	public static AssetBundle bundle;
	
	public static void DestroyBundle()
	{
		if(bundle != null) {
			bundle.Unload(false);
			bundle = null;
		}
	}
	
	public static T LoadAsset<T>(string bundlename, string assetname) where T : UnityEngine.Object
	{
		T asset = bundle.Load(assetname, typeof(T)) as T;
		
		return asset;
	}
	
	public static GameObject LoadABPrefab(string bundleName, string path)
	{
		GameObject asset = Instantiate(LoadAsset<UnityEngine.Object>(bundleName, path))  as GameObject;
		return asset;
	}
}
