// Stand-in for NGUI 2.x's input side: UICamera's shared state, and the controls that answer the
// messages it sends (OnClick, OnPress): UIEventListener, UIButton, UIButtonMessage,
// UIButtonTween, UICheckbox, UIInput, UISlider, UIScrollBar.
using AnimationOrTween;
using UnityEngine;

/// <summary>
/// NGUI's event camera. It sends OnPress(true), OnPress(false) and OnClick to the object under a
/// touch; here the player sends them, and this keeps the state that handlers read.
/// </summary>
public class UICamera : MonoBehaviour
{
	/// <summary>
	/// Id of the touch being handled; -1 is the left mouse button.
	/// </summary>
	public static int currentTouchID = -1;

	/// <summary>
	/// Where the last touch hit a collider.
	/// </summary>
	public static RaycastHit lastHit;

	/// <summary>
	/// The object the tutorial points at, while a tutorial step waits for its click.
	/// </summary>
	public static GameObject CurrentGuidGameObject;

	/// <summary>
	/// Whether the pointer is over the object. The stand-in has no pointer, so it never is.
	/// </summary>
	public static bool IsHighlighted(GameObject go)
	{
		return false;
	}
}

/// <summary>
/// Forwards the object's OnClick and OnPress to delegates.
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;

	public BoolDelegate onPress;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	/// <summary>
	/// The object's listener, added if it has none.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>
/// A button. A disabled button's collider is off, so no touch reaches it.
/// </summary>
public class UIButton : MonoBehaviour
{
	public bool isEnabled
	{
		get
		{
			Collider col = collider;
			return col != null && col.enabled;
		}
		set
		{
			Collider col = collider;
			if (col != null) col.enabled = value;
		}
	}
}

/// <summary>
/// Calls functionName on target (its own object when none) when the button is clicked or, for
/// OnRelease, let go. The argument is data when set, else the button's object; includeChildren
/// sends it to every object under target too.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnRelease,
	}

	public GameObject target;

	public string functionName;

	public Trigger trigger = Trigger.OnClick;

	public bool includeChildren = false;

	/// <summary>
	/// Sent in place of the button's object when set: the project's screens put a body there.
	/// </summary>
	public game.util.Dictionary data;

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (enabled && !isPressed && trigger == Trigger.OnRelease) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;
		object arg = (data != null) ? data : gameObject;

		if (includeChildren)
		{
			foreach (Transform t in target.GetComponentsInChildren<Transform>())
			{
				t.gameObject.SendMessage(functionName, arg, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}

/// <summary>
/// Plays the tweens on tweenTarget (its own object when none) when clicked, or when Play is
/// called. playDirection Reverse plays them backwards, Toggle flips each one.
/// </summary>
public class UIButtonTween : MonoBehaviour
{
	public GameObject tweenTarget;

	public Direction playDirection = Direction.Forward;

	void OnClick()
	{
		if (enabled) Play(true);
	}

	public void Play(bool forward)
	{
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;
		if (playDirection == Direction.Reverse) forward = !forward;

		foreach (UITweener tw in go.GetComponents<UITweener>())
		{
			if (playDirection == Direction.Toggle) tw.Toggle();
			else tw.Play(forward);
		}
	}
}

/// <summary>
/// A checkbox. A click flips isChecked, but one of a radio group (radioButtonRoot) stays checked when
/// clicked again, and checking it unchecks the others of that root. Every change calls onStateChange
/// and sends functionName (OnActivate) with the new state to eventReceiver (its own object when
/// none). At Start it takes startsChecked and reports it.
/// </summary>
public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public bool startsChecked = true;

	/// <summary>
	/// Left out of a placeholder's filling: a checkbox is in no group unless its prefab names one.
	/// </summary>
	[HideInInspector] public Transform radioButtonRoot;

	public GameObject eventReceiver;

	public string functionName = "OnActivate";

	public OnStateChange onStateChange;

	bool mChecked = true;

	bool mStarted = false;

	public bool isChecked
	{
		get { return mChecked; }
		set { Set(value); }
	}

	void Start()
	{
		if (eventReceiver == null) eventReceiver = gameObject;
		mChecked = !startsChecked;
		mStarted = true;
		Set(startsChecked);
	}

	void OnClick()
	{
		if (enabled && (radioButtonRoot == null || !mChecked)) isChecked = !isChecked;
	}

	/// <summary>
	/// Shows the state without reporting it, before or after Start.
	/// </summary>
	public void StartsChechedUI(bool state = true)
	{
		startsChecked = state;
		mChecked = state;
	}

	/// <summary>
	/// Sets the state as a click would, reporting a change.
	/// </summary>
	public void ChechedUI(bool state)
	{
		isChecked = state;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mChecked = state;
			startsChecked = state;
		}
		else if (mChecked != state)
		{
			if (state && radioButtonRoot != null)
			{
				foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>(true))
				{
					if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.Set(false);
				}
			}
			mChecked = state;
			if (onStateChange != null) onStateChange(mChecked);
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}

/// <summary>
/// A text field. It keeps the typed text and shows it on its label, or defaultText while empty:
/// at first the label's text as the prefab left it.
/// </summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;

	string mText = "";

	string mDefaultText = "";

	bool mSelected;

	void Awake()
	{
		if (label != null) mDefaultText = label.text;
	}

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			UpdateLabel();
		}
	}

	public string defaultText
	{
		get { return mDefaultText; }
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	/// <summary>
	/// Whether the field has the keyboard focus.
	/// </summary>
	public bool selected
	{
		get { return mSelected; }
		set { mSelected = value; }
	}

	void UpdateLabel()
	{
		if (label != null) label.text = (mText.Length == 0) ? mDefaultText : mText;
	}
}

/// <summary>
/// A progress bar or slider: sliderValue from 0 to 1; foreground is the part that would show it.
/// </summary>
public class UISlider : MonoBehaviour
{
	public Transform foreground;

	[SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set { rawValue = Mathf.Clamp01(value); }
	}
}

/// <summary>
/// A scroll bar: scrollValue from 0 (start) to 1 (end). A change is reported to onChange, which
/// the draggable panel that owns the bar uses to follow it.
/// </summary>
public class UIScrollBar : MonoBehaviour
{
	public delegate void OnScrollBarChange(UIScrollBar sb);

	public OnScrollBarChange onChange;

	[SerializeField] float mScroll = 0f;

	public float scrollValue
	{
		get { return mScroll; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mScroll != val)
			{
				mScroll = val;
				if (onChange != null) onChange(this);
			}
		}
	}
}
