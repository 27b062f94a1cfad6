/*
 * Singleton front for the reward panel: it shows a background and hands the ID and count to
 * GetItemResult. When the panel was opened for a package purchase, closing it asks the shop for
 * the next item in that package.
 */
using UnityEngine;

public class GetItemUI : MonoBehaviour 
{
	public GameObject bgWindow;
	public GetItemResult result;	
	private bool m_bIsBuyPackage = false;	
	private static GetItemUI instance;
	public static GetItemUI Instance 
	{
		get 
		{
			return instance;
		}
	}
	
	void Awake()
	{
		instance = this;
		bgWindow.SetActive(false);
		result.CloseResult();
	}

	void Start ()
	{
	}

	void Update ()
	{
	}
	
	public void GetItem(int itemID, int itemCount, bool isBuyPackage)
	{
		m_bIsBuyPackage = isBuyPackage;
		bgWindow.SetActive(true);		
		result.OpenResult(itemID, itemCount);
	}
	
	public void CloseGetItem()
	{
		result.CloseResult();
		bgWindow.SetActive(false);
		
		if (m_bIsBuyPackage)
		{
			//다음 아이템 팝업 호출 후 정리.
			ShopInvenMgr.Instance.NextGetItemPackage();
		}
	}
	
	/// <summary>
	/// Returns true whenever the result panel is visible, consuming the back key, but closes it
	/// only once goButton is shown.
	/// </summary>
	public bool CheckBackKey()
	{
		if( result.gameObject.activeSelf )
		{
			if( result.goButton.activeSelf )
				CloseGetItem();
			
			return true;	
		}
		
		return false;
	}
}
