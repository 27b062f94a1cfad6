// Stand-in for the NGUI library: the widgets (UIRect + AnchorPoint, UIWidget + Pivot, UIBasicSprite, UISprite, UILabel, UITexture), UIPanelNGUI (NGUI's UIPanel, renamed by the project), UIAtlas and UIFont. Nothing is drawn: each keeps the values set on it.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	[Serializable]
	public class AnchorPoint
	{
		public float relative;
		public float absolute;

		AnchorPoint() { }

		internal AnchorPoint(float relative)
		{
			this.relative = relative;
		}

		public void Set(float relative, float absolute)
		{
			this.relative = relative;
			this.absolute = absolute;
		}
	}

	public AnchorPoint topAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint(0f);

	float rectAlpha = 1f;

	/// <summary>Widgets keep it in their color; a panel keeps it here (TweenAlpha works on both).</summary>
	internal virtual float rectAlphaValue
	{
		get { return rectAlpha; }
		set { rectAlpha = Mathf.Clamp01(value); }
	}

	/// <summary>The nearest rectangle above this one in the hierarchy, or null.</summary>
	public UIRect parent
	{
		get
		{
			for (Transform t = transform.parent; t != null; t = t.parent)
			{
				UIRect r = t.GetComponent<UIRect>();
				if (r != null) return r;
			}
			return null;
		}
	}
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		Left = 3,
		Center = 4,
	}

	Color widgetColor = Color.white;
	Pivot widgetPivot = Pivot.Center;
	int widgetWidth = 100;
	int widgetHeight = 100;

	public Color color
	{
		get { return widgetColor; }
		set { widgetColor = value; }
	}

	public float alpha
	{
		get { return widgetColor.a; }
		set { widgetColor.a = value; }
	}

	internal override float rectAlphaValue
	{
		get { return alpha; }
		set { alpha = value; }
	}

	public Pivot pivot
	{
		get { return widgetPivot; }
		set { widgetPivot = value; }
	}

	public int width
	{
		get { return widgetWidth; }
		set { widgetWidth = Math.Max(2, value); }
	}

	public int height
	{
		get { return widgetHeight; }
		set { widgetHeight = Math.Max(2, value); }
	}

	/// <summary>Fits the BoxCollider of this object, if any, to the widget's size (centred: no
	/// pivot offsets are kept).</summary>
	public void ResizeCollider()
	{
		if (!NGUITools.GetActive(this)) return;
		BoxCollider box = GetComponent<BoxCollider>();
		if (box == null) return;
		box.center = Vector3.zero;
		box.size = new Vector3(widgetWidth, widgetHeight, 0f);
	}
}

public abstract class UIBasicSprite : UIWidget
{
	float spriteFill = 1f;

	public float fillAmount
	{
		get { return spriteFill; }
		set { spriteFill = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	string sprite = "";

	public string spriteName
	{
		get { return sprite; }
		set { sprite = value; }
	}

	/// <summary>NGUI sizes the widget to the sprite's pixels; there are no atlas pixels here, so the
	/// size stays as it is.</summary>
	public void MakePixelPerfect() { }
}

public class UITexture : UIBasicSprite
{
	Texture texture;

	public Texture mainTexture
	{
		get { return texture; }
		set { texture = value; }
	}
}

public class UILabel : UIWidget
{
	string labelText = "";
	UIFont font;

	public string text
	{
		get { return labelText; }
		set { labelText = value ?? ""; }
	}

	public UIFont bitmapFont
	{
		get { return font; }
		set { font = value; }
	}
}

public class UIPanelNGUI : UIRect
{
	int panelDepth;

	public int depth
	{
		get { return panelDepth; }
		set { panelDepth = value; }
	}
}

public class UIAtlas : MonoBehaviour
{
	UIAtlas replacementAtlas;

	/// <summary>The atlas this one stands for (the game swaps localized atlases this way).</summary>
	public UIAtlas replacement
	{
		get { return replacementAtlas; }
		set { replacementAtlas = value == this ? null : value; }
	}
}

public class UIFont : MonoBehaviour { }
