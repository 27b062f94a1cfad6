using System.Collections.Generic;

/// <summary>
/// A set of rods, lines, lures and items: the player's inventory and the shop's stock. Lists keep
/// the order of addition until sorted; rods, lines and lures sort by rangeIndex.
/// </summary>
public class Equipment
{
	private List<RodData> rodList = new List<RodData>();
	private List<LineData> lineList = new List<LineData>();
	private List<LureData> lureList = new List<LureData>();
	private List<ItemData> itemList = new List<ItemData>();

	public void Reset()
	{
		rodList.Clear();
		lineList.Clear();
		lureList.Clear();
		itemList.Clear();
	}

	//----------------------------------
	// Rod
	//----------------------------------
	public void AddRodData(RodData rodData)
	{
		rodList.Add(rodData);
	}

	public void RemoveRodFromIndex(int index)
	{
		rodList.RemoveAt(index);
	}

	public int GetRodCount()
	{
		return rodList.Count;
	}

	/// <summary>
	/// Null when the index is outside the list.
	/// </summary>
	public RodData GetRodDataFromIndex(int i)
	{
		if (i < 0 || i >= rodList.Count)
			return null;
		return rodList[i];
	}

	/// <summary>
	/// -1 when no rod has the id.
	/// </summary>
	public int GetRodIndex(int id)
	{
		for (int i = 0; i < rodList.Count; i++)
		{
			if (rodList[i].id == id)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Null when no rod has the id.
	/// </summary>
	public RodData GetRodDataFromID(int id)
	{
		return GetRodDataFromIndex(GetRodIndex(id));
	}

	public RodData GetRodDataFromID_NGUI(int id)
	{
		return GetRodDataFromID(id);
	}

	public bool IsExistRod(int id)
	{
		return GetRodIndex(id) >= 0;
	}

	public void SortBySalesRod()
	{
		rodList.Sort();
	}

	//----------------------------------
	// Line
	//----------------------------------
	public void AddLineData(LineData line)
	{
		lineList.Add(line);
	}

	public void RemoveLineFromIndex(int index)
	{
		lineList.RemoveAt(index);
	}

	public int GetLineCount()
	{
		return lineList.Count;
	}

	public LineData GetLineDataFromIndex(int i)
	{
		if (i < 0 || i >= lineList.Count)
			return null;
		return lineList[i];
	}

	public int GetLineIndex(int id)
	{
		for (int i = 0; i < lineList.Count; i++)
		{
			if (lineList[i].id == id)
				return i;
		}
		return -1;
	}

	public LineData GetLineDataFromID(int id)
	{
		return GetLineDataFromIndex(GetLineIndex(id));
	}

	public LineData GetLineDataFromID_NGUI(int id)
	{
		return GetLineDataFromID(id);
	}

	public bool IsExistLine(int id)
	{
		return GetLineIndex(id) >= 0;
	}

	public void SortBySalesLine()
	{
		lineList.Sort();
	}

	//----------------------------------
	// Lure
	//----------------------------------
	public void AddLureData(LureData lure)
	{
		lureList.Add(lure);
	}

	public void RemoveLureFromIndex(int index)
	{
		lureList.RemoveAt(index);
	}

	public void LureListClear()
	{
		lureList.Clear();
	}

	public int GetLureCount()
	{
		return lureList.Count;
	}

	public LureData GetLureDataFromIndex(int i)
	{
		if (i < 0 || i >= lureList.Count)
			return null;
		return lureList[i];
	}

	public int GetLureIndex(int id)
	{
		for (int i = 0; i < lureList.Count; i++)
		{
			if (lureList[i].id == id)
				return i;
		}
		return -1;
	}

	public LureData GetLureDataFromID(int id)
	{
		return GetLureDataFromIndex(GetLureIndex(id));
	}

	public LureData GetLureDataFromID_NGUI(int id)
	{
		return GetLureDataFromID(id);
	}

	/// <summary>
	/// Sets the quantity held of the lure; nothing happens when it is not held.
	/// </summary>
	public void SetRemainLureCount(int id, int count)
	{
		LureData lure = GetLureDataFromID(id);
		if (lure != null)
			lure.Quantity = count;
	}

	public void SortBySalesLure()
	{
		lureList.Sort();
	}

	public void SortSalesLure()
	{
		lureList.Sort();
	}

	//----------------------------------
	// Item
	//----------------------------------
	public void AddItemData(ItemData item)
	{
		itemList.Add(item);
	}

	public int GetItemCount()
	{
		return itemList.Count;
	}

	public ItemData GetItemDataFromIndex(int i)
	{
		if (i < 0 || i >= itemList.Count)
			return null;
		return itemList[i];
	}

	/// <summary>
	/// Null when no item has the id.
	/// </summary>
	public ItemData GetItemDataFromID(int id)
	{
		for (int i = 0; i < itemList.Count; i++)
		{
			if (itemList[i].id == id)
				return itemList[i];
		}
		return null;
	}
}
