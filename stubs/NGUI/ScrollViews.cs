// Stand-in for the NGUI library: UIGrid (lays children out in cells), UIScrollView, SpringPanel (moves a panel to a target over frames) and the community add-on UIDraggablePanel2 with UIListItem (a list whose rows are filled by a callback).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per row (Horizontal) or per column (Vertical); 0 for a single line.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	/// <summary>When set, the grid lays itself out at its next Update.</summary>
	public bool repositionNow;

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>Puts the active children, in the order of their names, in cells from the top left:
	/// x grows by cellWidth, y falls by cellHeight; each child keeps its z.</summary>
	public void Reposition()
	{
		repositionNow = false;
		List<Transform> children = new List<Transform>();
		foreach (Transform child in transform)
			if (child.gameObject.activeSelf) children.Add(child);
		children = children.OrderBy(c => c.name, StringComparer.Ordinal).ToList();

		int x = 0, y = 0;
		foreach (Transform child in children)
		{
			child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
			if (arrangement == Arrangement.Horizontal)
			{
				if (++x >= maxPerLine && maxPerLine > 0) { x = 0; y++; }
			}
			else
			{
				if (++y >= maxPerLine && maxPerLine > 0) { y = 0; x++; }
			}
		}
	}
}

public class UIScrollView : MonoBehaviour
{
	Vector3 restPosition;
	bool restKnown;

	protected virtual void Start()
	{
		KeepRestPosition();
	}

	void KeepRestPosition()
	{
		if (restKnown) return;
		restKnown = true;
		restPosition = transform.localPosition;
	}

	/// <summary>Scrolls back to the start: stops any spring and puts the panel back where it was
	/// when the scroll view started.</summary>
	public void ResetPosition()
	{
		KeepRestPosition();
		SpringPanel spring = GetComponent<SpringPanel>();
		if (spring != null) spring.enabled = false;
		transform.localPosition = restPosition;
	}
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	/// <summary>How fast the panel closes in: each second of game time it covers a share of
	/// 1 - (1 - strength / 1000)^1000 of the distance left.</summary>
	public float strength = 10f;

	void Update()
	{
		Vector3 before = transform.localPosition;
		float rate = Mathf.Clamp01(strength * 0.001f);
		float share = rate >= 1f ? 1f : 1f - (float)Math.Pow(1.0 - rate, Math.Min(Time.deltaTime, 1f) * 1000.0);
		Vector3 after = Vector3.Lerp(before, target, share);
		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
		}
		transform.localPosition = after;
	}

	/// <summary>Springs the object's local position to pos (the SpringPanel is added if missing).</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>A row of a UIDraggablePanel2: Target is the row's GameObject.</summary>
[Serializable]
public class UIListItem
{
	public GameObject Target;
}

public class UIDraggablePanel2 : UIScrollView
{
	public delegate void ChangeIndexDelegate(UIListItem item, int index);

	/// <summary>The row prefab; each row is a copy of it, a direct child of the panel.</summary>
	public GameObject TemplatePrefab;
	/// <summary>Distance between the tops of two rows.</summary>
	public float ItemHeight = 100f;

	List<UIListItem> rows = new List<UIListItem>();

	/// <summary>Makes one row per index, top down (keeping rows from an earlier Init, dropping those
	/// past count), and has the callback fill each.</summary>
	public void Init(int count, ChangeIndexDelegate changeIndex)
	{
		rows.RemoveAll(r => r == null || r.Target == null);
		while (rows.Count > count)
		{
			NGUITools.Destroy(rows[rows.Count - 1].Target);
			rows.RemoveAt(rows.Count - 1);
		}
		while (rows.Count < count)
		{
			GameObject go = NGUITools.AddChild(gameObject, TemplatePrefab);
			go.name = TemplatePrefab.name + " " + rows.Count;
			rows.Add(new UIListItem { Target = go });
		}
		for (int i = 0; i < count; i++)
		{
			GameObject go = rows[i].Target;
			go.transform.localPosition = new Vector3(0f, -ItemHeight * i, 0f);
			if (!go.activeSelf) go.SetActive(true);
			if (changeIndex != null) changeIndex(rows[i], i);
		}
	}
}
