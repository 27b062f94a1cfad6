using UnityEngine;

/// <summary>
/// SetLocalizeChange indexes both group arrays with kind, so each array needs an entry for every
/// kind that is passed.
/// </summary>
public class LocalizeAtlasMgr : MonoSingleton<LocalizeAtlasMgr> {

	public UIAtlas Localize_01_UI;
	public UIAtlas[] Localize_01_grp;
	public UIAtlas Localize_02_UI;
	public UIAtlas[] Localize_02_grp;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetLocalizeChange(int kind) {
		Localize_01_UI.replacement = Localize_01_grp[kind];
		Localize_02_UI.replacement = Localize_02_grp[kind];
	}
}
