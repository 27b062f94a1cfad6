/*
 * Loads the starting prefabs and runs scene changes as a sequence spread over frames. ChangeScene
 * shows a loading screen, destroys the tagged scene root and starts a ten-frame countdown. Update
 * then runs Resources.UnloadUnusedAssets, waits for it and calls LoadScene. LoadScene either loads
 * a level asynchronously or starts a coroutine that builds the scene from prefabs. The loading
 * screen is removed by Update for the async case and by the coroutines otherwise, while map, mode,
 * shop and nickname values are kept here for other code.
 */
using System.Collections;
using System;
using UnityEngine;

public class GameMain : MonoBehaviour 
{
	private const string NICKNAME_NAME	 			= "NICKNAME";
	private const string NON_SOCIALID				= "-1";

	private static GameMain inst = null;
	/// <summary>
	/// Finds the component on first use and caches it; OnDestroy clears the cache so the next call
	/// searches the scene again.
	/// </summary>
	public static GameMain Instance()
	{
		if ( inst == null )
		{
			inst = FindObjectOfType(typeof(GameMain)) as GameMain;
		}
		return inst;
	}


	void Awake()
	{
		AssetBundleMgr.bundle = AssetBundle.CreateFromFile(Application.streamingAssetsPath + "/AB_Prefab.unity3d");
		AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Scene/", "SceneMain");
	
		// The logo scene is added on top of the current one instead of replacing it, so this
		// object and the SceneMain prefab stay loaded.
		Application.LoadLevelAdditive("logo");

		AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Scene/", "UI Root_prefab_Title");
	}


	// Use this for initialization
	void Start () 
	{
	}

	void OnConnectedGPGS( bool success )
	{
    	GlobalData.Instance().bLaunchGPGS           = false;
		GlobalData.Instance().bFinishConnectGPGS	= true;
	}
	
	void OnDestroy()
	{
		inst = null;
	}
	
	
	int selectMap = 3;
	public int SelectMap
	{
		get { return selectMap; }
		set { selectMap = value; }
	}
	
	int selectMode = 0;
	public int SelectMode
	{
		get { return selectMode; }
		set { selectMode = value; }
	}
	
	bool bEnterBucksShop = false;
	public bool EnterBucksShop
	{
		get { return bEnterBucksShop; }
		set { bEnterBucksShop = value; }
	}
	
	public enum SceneNum
	{
		Logo,						//0
		Title,						//1
		MapSelect,					//2
		Battle,						//3
	}
	
	private SceneNum curScene = SceneNum.Logo;
	public SceneNum CurrentScene
	{
		get { return curScene; }
	}
	
	public GameObject loading;
	GameObject loadingObject;
	AsyncOperation async;
	AsyncOperation asyncRes;
	
	bool bLoading = false;
	bool bLoadingEnd = true;
	public bool LoadingEnd
	{
		get { return bLoadingEnd; }
		set { bLoadingEnd = value; }
	}
	
	bool bResUnload = false;
	bool bChanged = false;
	public bool Changed 
	{ 
		get { return bChanged; } 
	}
	int changeCount = 0; //체인지 실행 후 10프레임이 지난 다음 처리
	
	float mLoadingTime = 0f;
	
	
	
	/// <summary>
	/// The nickname is stored as Base64 of its UTF-8 bytes, so "abc" is saved as "YWJj". A missing
	/// key reads back as "-1" without decoding. A nickname of "-1" set through here is saved as
	/// "LTE=" and decodes back to "-1" too.
	/// </summary>
	public string NICKNAME
	{
		get 
		{
			if(PlayerPrefs.GetString(NICKNAME_NAME, NON_SOCIALID).Equals(NON_SOCIALID))
			{
				return NON_SOCIALID;
			}
			string msg_dec_from64 = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String( PlayerPrefs.GetString(NICKNAME_NAME, NON_SOCIALID) )); 
			
			return msg_dec_from64;
		}
		set 
		{ 
			string msgb64 = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
			PlayerPrefs.SetString(NICKNAME_NAME, msgb64);
		}
	}
	

	void Update () 
	{
        if ( loadingObject == null )
		{
			bLoadingEnd = true;
		}
		
		if ( bLoading )
		{
			mLoadingTime += Time.deltaTime;
			// The loading screen stays for at least three seconds of mLoadingTime, even if the
			// level finishes sooner. That time also includes the frames spent waiting on the asset
			// unload.
			if (async != null && async.isDone && mLoadingTime >= 3f)
			{
				Destroy(loadingObject);
				loadingObject = null;
				bLoading = false;
				mLoadingTime = 0f;
			}
		}
		
		if ( bResUnload )
		{
			if ( asyncRes.isDone )
			{
				bLoading = true;
				bResUnload = false;
				LoadScene();
			}
			mLoadingTime += Time.deltaTime;
		}
		
		// Counts down the ten frames set by ChangeScene. Only the eleventh Update that sees the
		// flag finds changeCount at 0 and starts the unload that the bResUnload branch waits on
		// before calling LoadScene.
		if ( bChanged )
		{
			if ( changeCount > 0 )
				changeCount--;
			else
			{
				asyncRes = Resources.UnloadUnusedAssets();
				bResUnload = true;
				bChanged = false;
				
				mLoadingTime += Time.deltaTime;
			}
		}
	}
	
	public void ConnectGameCenter()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Support.ConnectGameCenter(null);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Support.RequestConnectGPGS( OnConnectedGPGS, false );
		}
		else if (Application.platform == RuntimePlatform.OSXEditor)
		{	
			GlobalData.Instance().bFinishConnectGPGS	= true;
		}
	}
	

	public void ChangeScene(SceneNum nextScene)
	{
		if ( curScene == SceneNum.Battle )
		{
			RenderSettings.fog = false;
		}
		
		// No loading screen is made when leaving the logo scene, so Update reports LoadingEnd as
		// true for that whole change.
		if ( curScene != SceneNum.Logo )
		{
			loadingObject = AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/UI/", "LoadingTip_prf_NGUI2");
			loadingObject.name = "LoadingScreen";
			
			RF2UI_Control.instance().init();
			mLoadingTime = 0f;
		}
		
		curScene = nextScene;
		GameObject root = GameObject.FindGameObjectWithTag("SceneRoot");
		Destroy(root);
		root = null;
		
		bChanged = true; //Change Flag On
		changeCount = 10; //현재씬 리소스 정리 지연
	}
	
	
	/// <summary>
	/// Title loads a level and leaves removal of the loading screen to Update. MapSelect and Battle
	/// build prefabs in coroutines that remove it themselves. Logo has no case and loads nothing.
	/// </summary>
	private void LoadScene()
	{
		switch ( curScene )
		{
		case SceneNum.Title: 
		{
			async = Application.LoadLevelAdditiveAsync("maintitle");
		}
		break;
		
		case SceneNum.MapSelect:
		{
			StartCoroutine( LoadingMapSelect() );		
		}
		break;
		
		case SceneNum.Battle:
		{
			StartCoroutine( LoadingBattleMapScene() );		
		}
		break;
		}
	}
	
	IEnumerator LoadingCheck()
	{
		while( !async.isDone )
		{
			yield return null;
		}
		
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	IEnumerator LoadingMapSelect()
	{
		float lTime = 0f;
	   	AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Scene/", "MapSelect");

		yield return null;
		
        while(true)
        {
			yield return new WaitForEndOfFrame();
				
            lTime += Time.deltaTime;
           	if(lTime >= 2.0f)
                break;
		}
		
		Destroy(loadingObject);
		loadingObject = null;
		bLoading = false;
		mLoadingTime = 0f;
	}
	
	IEnumerator LoadingBattleMapScene()
	{
		// The prefab name joins selectMap and selectMode, so the default map 3 in mode 0 loads
		// "Map3_0"; any non-zero mode picks the "_1" variant.
		if ( selectMode == 0 )
		{
			AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/map_prefab/", "Map" + selectMap + "_0");
		}
		else
		{
			AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/map_prefab/", "Map" + selectMap + "_1");
		}
		
		yield return new WaitForEndOfFrame();
		
		AssetBundleMgr.LoadABPrefab("Assets/AB_Prefab/Scene/", "SceneRoot_Battle");
		
		RenderSettings.fog = false;

		yield return null;

		Destroy(loadingObject);
		loadingObject = null;
		bLoading = false;
		mLoadingTime = 0f;
	}
}
