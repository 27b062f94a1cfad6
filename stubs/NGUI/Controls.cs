// Stand-in for the NGUI library: the input controls (UIButtonMessage, UIButtonColor, UIToggle, UIProgressBarNGUI and UISliderNGUI, NGUI's UIProgressBar and UISlider renamed by the project, UIInput) and UISpriteAnimation. A click is the OnClick message sent to the control's GameObject.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>Receives the message; this object when null.</summary>
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIButtonColor : MonoBehaviour
{
	/// <summary>The object whose widget is coloured; this object when null.</summary>
	public GameObject tweenTarget;

	Color normalColor = Color.white;

	/// <summary>The colour of the button at rest; setting it recolours the widget.</summary>
	public Color defaultColor
	{
		get { return normalColor; }
		set
		{
			normalColor = value;
			UIWidget w = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UIWidget>();
			if (w != null) w.color = value;
		}
	}
}

public class UIToggle : MonoBehaviour
{
	/// <summary>The toggle whose onChange callbacks are running.</summary>
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool isChecked;

	/// <summary>Setting a different value runs onChange with current set to this toggle.</summary>
	public bool value
	{
		get { return isChecked; }
		set
		{
			if (isChecked == value) return;
			isChecked = value;
			UIToggle previous = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = previous;
			}
		}
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}

public class UIProgressBarNGUI : MonoBehaviour
{
	/// <summary>The bar whose onChange callbacks are running.</summary>
	public static UIProgressBarNGUI current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	float barValue = 1f;

	/// <summary>From 0 to 1. Setting a different value runs onChange with current set to this bar,
	/// while the bar is active.</summary>
	public float value
	{
		get { return barValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (barValue == v) return;
			barValue = v;
			if (!NGUITools.GetActive(this)) return;
			UIProgressBarNGUI previous = current;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = previous;
			}
		}
	}
}

public class UISliderNGUI : UIProgressBarNGUI { }

public class UIInput : MonoBehaviour
{
	/// <summary>The label that shows the text.</summary>
	public UILabel label;

	string inputValue = "";

	/// <summary>The text typed in (empty until set: the label's own text is only a placeholder).</summary>
	public string value
	{
		get { return inputValue; }
		set
		{
			inputValue = value ?? "";
			if (label != null && inputValue.Length > 0) label.text = inputValue;
		}
	}
}

public class UISpriteAnimation : MonoBehaviour
{
	/// <summary>Restarts the animation from its first frame. The frames are sprite names of the
	/// atlas, which nothing draws here, so there is no frame to rewind.</summary>
	public void Reset() { }
}
