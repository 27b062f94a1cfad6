using UnityEngine;

public class FishingStore : MonoBehaviour {

	private static FishingStore	inst	= null;
	
	/// <summary>
	/// These upper ids are inclusive in every fill loop.
	/// </summary>
	private const int	RodEnd		= 123;
	private const int 	LineEnd 	= 223;
	private const int 	LureEnd		= 348;
	
	private Equipment	salesGoods;
	
	// 새로 등록된 아이템 ( 낚시대, 낚시줄, 미끼)
	private bool 	bNewItem;
	private bool	bInitData;
	
	/// <summary>
	/// This starts true so the first fill flags nothing as new; setting Load to false makes later
	/// fills mark their items new.
	/// </summary>
	private bool	bLoad = true;
	
	public static FishingStore Instance()
	{
		if (inst == null)
		{
			inst = FindObjectOfType(typeof(FishingStore)) as FishingStore;
		}
		return inst;
	}
	
	public Equipment SalesGoods {
		get { return salesGoods; }
	}
	
	public bool Load {
		set {
			bLoad = value;	
		}
	}
	public bool IsNewItem {
		get {
			return bNewItem;	
		}
		set {
			bNewItem = value;	
		}
	}
	
	// Use this for initialization
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// 초기화 코드 Update문 으로 이동 
		if(RF2UI_Control.instance().m_UI_SystemFont.bLoadEnd == true && bInitData == false) {
			// bInitData, set below, keeps this fill to one run; without it Update would rebuild
			// the stock every frame.
			salesGoods = new Equipment();
			
			for(int i = 100; i <= RodEnd; i++) {
				AddRodSalesGoods(i);
			}
			
			for(int i = 200; i <= LineEnd; i++) {
				AddLineSalesGoods(i);
			}
			
			for(int i = 300; i <= LureEnd; i++) {
				AddLureSalesGoods(i);
			}
			
			bInitData = true;
		}
	}
	
	public void SetFirstGoodsData()
	{
	}
	
	private void AddRodSalesGoods(int rodID)
	{
		RodData rodData = GlobalData.Instance().GetRodDataFromID(rodID);
		
		if (rodData == null)
			return;
		
		rodData.transform.parent = transform;
		
		if(bLoad == false) {
			rodData.IsNewItem = true;
			bNewItem = true;
		}
		
		salesGoods.AddRodData(rodData);
	}
	
	public void SortRodGoods()
	{
		salesGoods.SortBySalesRod();	
	}
	
	private void AddLineSalesGoods(int lineID)
	{
		LineData lineData = GlobalData.Instance().GetLineDataFromID(lineID);
		
		if (lineData == null)
			return;
		
		lineData.transform.parent = transform;
		
		if(bLoad == false) {
			lineData.IsNewItem = true;
			bNewItem = true;
		}
		
		salesGoods.AddLineData(lineData);
	}
	
	private void AddLureSalesGoods(int lureID)
	{
		LureData lureData = GlobalData.Instance().GetLureDataFromID(lureID);
		
		if (lureData == null)
			return;
		
		lureData.transform.parent = transform;
		
		if(bLoad == false) {
			lureData.IsNewItem = true;
			bNewItem = true;
		}
		
		salesGoods.AddLureData(lureData);
	}
	
	public void SortLineGoods()
	{
		salesGoods.SortBySalesLine();	
	}
	
	public void AddRod(int rodID)
	{
		
	}
	
	public void AddLine(int lineID)
	{
		
	}
	
	public void AddLure(int lureID)
	{
		
	}
	
	public void SortLureGoods()
	{
		salesGoods.SortSalesLure();	
	}
	
	public void SortLureGoods(bool isSales)
	{
		// A false argument does not sort; it clears the lures and refills ids 300 to 348, flagging
		// them new if bLoad is false.
		if (isSales)
			salesGoods.SortBySalesLure();
		else
		{
			salesGoods.LureListClear();
			for (int i = 300; i <= LureEnd; i++)
			{
			   AddLureSalesGoods(i);
			}
		}
	}
	
	public RodData GetRodData(int index)
	{
		// Only the upper bound is checked here and in the getters below.
		if (index >= salesGoods.GetRodCount())
			return null;
		
		return salesGoods.GetRodDataFromIndex(index);
	}
	
	public LineData GetLineData(int index)
	{
		if (index >= salesGoods.GetLineCount())
			return null;
			
		return salesGoods.GetLineDataFromIndex(index);
	}

	public LureData GetLureData(int index)
	{
		if (index >= salesGoods.GetLureCount())
			return null;
		
		return salesGoods.GetLureDataFromIndex(index);
	}
	
	public ItemData GetItemData(int index)
	{
		if (index >= salesGoods.GetItemCount())
			return null;
		
		return salesGoods.GetItemDataFromIndex(index);
	}
	
	public int GetRodCount()
	{
		return salesGoods.GetRodCount();
	}
	
	public int GetLineCount()
	{
		return salesGoods.GetLineCount();
	}
	
	public int GetLureCount()
	{
		return salesGoods.GetLureCount();
	}
	
	public bool CheckNewItem()
	{
		
		// Rods, lines and lures are scanned in that order, stopping at the first new item; item
		// goods are not checked.
		for (int i = 0; i < salesGoods.GetRodCount(); i++)
		{
			RodData rel = salesGoods.GetRodDataFromIndex(i);
			if (rel.IsNewItem == true)
				{
					return true;
				}
			
		}
		
		for (int i = 0; i < salesGoods.GetLineCount(); i++)
		{
			LineData ld = salesGoods.GetLineDataFromIndex(i);
			if (ld.IsNewItem == true)
				{
					return true;
				}
		}
		
		for (int i = 0; i < salesGoods.GetLureCount(); i++)
		{
			LureData ld = salesGoods.GetLureDataFromIndex(i);
			if (ld.IsNewItem == true)
				{
					return true;
				}
		}
		
		return false;
	}
	
	/// <summary>
	/// 장비 상점 초기화.
	/// </summary>
	public void Reset()
	{
		// bLoad is set back to true before the refill, so restocked goods are not flagged new.
		salesGoods.Reset();
		bNewItem = false;
		bLoad = true;
		
		// Reset restocks rods and lines up to RodEnd and LineEnd inclusive.
		for (int i = 100; i <= RodEnd; i++)
		{
		   AddRodSalesGoods(i);
		}
		
		for (int i = 200; i <= LineEnd; i++)
		{
			AddLineSalesGoods(i);
		}
		
		// Lures are restocked here too, up to LureEnd.
		for (int i = 300; i <= LureEnd; i++)
		{
		   AddLureSalesGoods(i);
		}
	}
}
