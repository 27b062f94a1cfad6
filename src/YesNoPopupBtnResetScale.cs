/*
 * Each time the button is enabled, its scale is reset to one, and when btnKind is 2 the child
 * 6_PushArrow_grp is hidden. In the Battle or Title scene the box collider is re-enabled for any
 * kind, while elsewhere only kind 1 gets it back.
 */
using UnityEngine;

public class YesNoPopupBtnResetScale : MonoBehaviour {
	
	/// <summary>
	/// ボタンの種類判別(保留(今回は戻る){1}、YES{2})
	/// </summary>
	public int btnKind;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		transform.localScale = Vector3.one;
		if(GameMain.Instance().CurrentScene == GameMain.SceneNum.Battle 
			|| GameMain.Instance().CurrentScene == GameMain.SceneNum.Title)
		{
				if( gameObject.GetComponent<BoxCollider>().enabled == false )
				gameObject.GetComponent<BoxCollider>().enabled  = true;
			if(btnKind == 2)
			{
				transform.FindChild ("6_PushArrow_grp").gameObject.SetActive( false );
			}
		}
		else
		{
			if(btnKind == 1)
			{
				if( gameObject.GetComponent<BoxCollider>().enabled == false )
					gameObject.GetComponent<BoxCollider>().enabled  = true;
			}
			else if(btnKind == 2)
			{
				transform.FindChild ("6_PushArrow_grp").gameObject.SetActive( false );
			}
		}
	}//------------------------------------------------------
}
