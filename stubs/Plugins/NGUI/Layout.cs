// Stand-in for NGUI 2.x's layout and scrolling: UIGrid, UIDraggablePanel, SpringPanel,
// UICenterOnChild and UITextList. A draggable panel
// scrolls by moving its transform and shifting its clip range the other way, so its content stays
// put under the clip.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out in a row (Horizontal) or a column (Vertical), cellWidth and
/// cellHeight apart, in name order or in the order sortByCustom gives.
/// </summary>
public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	/// <summary>
	/// Orders the children to lay out; the returned list is used.
	/// </summary>
	public delegate List<Transform> SortByCustom(ref List<Transform> list);

	public Arrangement arrangement = Arrangement.Horizontal;

	public float cellWidth = 200f;

	public float cellHeight = 200f;

	/// <summary>
	/// Set to lay the children out on the next Update.
	/// </summary>
	public bool repositionNow = false;

	public SortByCustom sortByCustom;

	bool mStarted = false;

	void Start()
	{
		mStarted = true;
		Reposition();
	}

	void Update()
	{
		if (repositionNow)
		{
			repositionNow = false;
			Reposition();
		}
	}

	/// <summary>
	/// Lays the children out now; before Start it waits for Start.
	/// </summary>
	public void Reposition()
	{
		if (!mStarted)
		{
			repositionNow = true;
			return;
		}

		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t.gameObject.activeSelf) list.Add(t);
		}
		if (sortByCustom != null) list = sortByCustom(ref list);
		else list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			t.localPosition = (arrangement == Arrangement.Horizontal) ?
				new Vector3(cellWidth * i, 0f, depth) :
				new Vector3(0f, -cellHeight * i, depth);
		}

		// The panel that is there above: on a blank placeholder none is made, whose scroll bars would
		// become cells of this grid.
		for (Transform t = myTrans; t != null; t = t.parent)
		{
			UIDraggablePanel[] drag = t.gameObject.GetComponents<UIDraggablePanel>();
			if (drag.Length > 0)
			{
				drag[0].UpdateScrollbars(true);
				break;
			}
		}
	}
}

/// <summary>
/// A clipped panel whose content is dragged. The drag amount runs from 0 to 1 on each axis: x from
/// the content's left edge to its right, y from its top to its bottom. The scroll bars show it, and
/// moving a bar moves the panel.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UIDraggablePanel : MonoBehaviour
{
	public delegate void OnDragFinished();

	/// <summary>
	/// Axes the panel is dragged along: (1, 0, 0) for a row, (0, 1, 0) for a column.
	/// </summary>
	public Vector3 scale = new Vector3(1f, 1f, 0f);

	public UIScrollBar horizontalScrollBar;

	public UIScrollBar verticalScrollBar;

	public OnDragFinished onDragFinished;

	Vector3 mMomentum = Vector3.zero;

	bool mIgnoreCallbacks = false;

	UIScrollBar mHookedHorizontal;

	UIScrollBar mHookedVertical;

	/// <summary>
	/// Speed left over from a drag. The stand-in moves a drag at once, so none is left.
	/// </summary>
	public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; } }

	public UIPanel panel { get { return GetComponent<UIPanel>(); } }

	/// <summary>
	/// The content's bounds in the panel's space.
	/// </summary>
	Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	void Start()
	{
		UpdateScrollbars(true);
	}

	/// <summary>
	/// Moves the content by relative, keeping the clip over the same screen area.
	/// </summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector4 cr = p.clipRange;
			cr.x -= relative.x;
			cr.y -= relative.y;
			p.clipRange = cr;
		}
		UpdateScrollbars(false);
	}

	/// <summary>
	/// Drags the content by delta along the panel's axes.
	/// </summary>
	public void Drag(Vector2 delta)
	{
		MoveRelative(Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale));
	}

	/// <summary>
	/// Starts (true) or ends (false) a drag. At the end the content springs back inside the clip
	/// and onDragFinished is called.
	/// </summary>
	public void Press(bool pressed)
	{
		if (pressed)
		{
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null) sp.enabled = false;
			return;
		}
		RestrictWithinBounds(false);
		if (onDragFinished != null) onDragFinished();
	}

	/// <summary>
	/// Brings content that has left the clip back inside it: at once, or through a SpringPanel.
	/// Says whether it had to.
	/// </summary>
	public bool RestrictWithinBounds(bool instant)
	{
		UIPanel p = panel;
		if (p == null) return false;
		Bounds b = bounds;
		Vector4 cr = p.clipRange;
		Vector3 offset = new Vector3(
			scale.x != 0f ? ConstrainOffset(b.min.x, b.max.x, cr.x - cr.z * 0.5f, cr.x + cr.z * 0.5f, false) : 0f,
			scale.y != 0f ? ConstrainOffset(b.min.y, b.max.y, cr.y - cr.w * 0.5f, cr.y + cr.w * 0.5f, true) : 0f,
			0f);
		if (offset.magnitude <= 0.001f) return false;

		if (instant)
		{
			MoveRelative(offset);
			mMomentum = Vector3.zero;
		}
		else
		{
			SpringPanel.Begin(gameObject, transform.localPosition + offset, 13f);
		}
		return true;
	}

	/// <summary>
	/// How far content spanning contentMin..contentMax must move to sit inside viewMin..viewMax.
	/// Content smaller than the view is held to its left (or, for y, its top) edge.
	/// </summary>
	static float ConstrainOffset(float contentMin, float contentMax, float viewMin, float viewMax, bool topFirst)
	{
		if (contentMax - contentMin <= viewMax - viewMin)
		{
			return topFirst ? viewMax - contentMax : viewMin - contentMin;
		}
		if (contentMin > viewMin) return viewMin - contentMin;
		if (contentMax < viewMax) return viewMax - contentMax;
		return 0f;
	}

	/// <summary>
	/// Scrolls so the view sits at x, y of the content (see the class summary). The scroll bars
	/// follow in either case, without moving the panel again.
	/// </summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;

		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;

		Vector4 cr = p.clipRange;
		float hx = cr.z * 0.5f;
		float hy = cr.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;
		float ox = left + (right - left) * x;
		float oy = top + (bottom - top) * y;

		Vector3 relative = new Vector3(scale.x != 0f ? cr.x - ox : 0f, scale.y != 0f ? cr.y - oy : 0f, 0f);
		MoveRelative(relative);
	}

	/// <summary>
	/// Scrolls back to the start of the content.
	/// </summary>
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, true);
	}

	/// <summary>
	/// Sets the scroll bars from where the view sits on the content.
	/// </summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		HookScrollBars();
		UIPanel p = panel;
		if (p == null || (horizontalScrollBar == null && verticalScrollBar == null)) return;

		Bounds b = bounds;
		Vector4 cr = p.clipRange;
		mIgnoreCallbacks = true;
		if (horizontalScrollBar != null)
		{
			float range = (b.max.x - b.min.x) - cr.z;
			horizontalScrollBar.scrollValue = (range > 0.001f) ? ((cr.x - cr.z * 0.5f) - b.min.x) / range : 0f;
		}
		if (verticalScrollBar != null)
		{
			float range = (b.max.y - b.min.y) - cr.w;
			verticalScrollBar.scrollValue = (range > 0.001f) ? (b.max.y - (cr.y + cr.w * 0.5f)) / range : 0f;
		}
		mIgnoreCallbacks = false;
	}

	/// <summary>
	/// Follows the scroll bars when something else moves them.
	/// </summary>
	void HookScrollBars()
	{
		if (horizontalScrollBar != mHookedHorizontal)
		{
			if (mHookedHorizontal != null) mHookedHorizontal.onChange -= OnScrollBar;
			mHookedHorizontal = horizontalScrollBar;
			if (mHookedHorizontal != null) mHookedHorizontal.onChange += OnScrollBar;
		}
		if (verticalScrollBar != mHookedVertical)
		{
			if (mHookedVertical != null) mHookedVertical.onChange -= OnScrollBar;
			mHookedVertical = verticalScrollBar;
			if (mHookedVertical != null) mHookedVertical.onChange += OnScrollBar;
		}
	}

	void OnScrollBar(UIScrollBar sb)
	{
		if (mIgnoreCallbacks) return;
		float x = (horizontalScrollBar != null) ? horizontalScrollBar.scrollValue : 0f;
		float y = (verticalScrollBar != null) ? verticalScrollBar.scrollValue : 0f;
		mIgnoreCallbacks = true;
		SetDragAmount(x, y, false);
		mIgnoreCallbacks = false;
	}
}

/// <summary>
/// Pulls a draggable panel to a target position a little each frame, keeping its clip over the
/// same screen area, and stops there.
/// </summary>
public class SpringPanel : MonoBehaviour
{
	public Vector3 target = Vector3.zero;

	public float strength = 10f;

	void Update()
	{
		Vector3 before = transform.localPosition;
		float t = Mathf.Clamp01(strength * Time.deltaTime);
		Vector3 after = before + (target - before) * t;
		if ((target - after).magnitude < 0.001f)
		{
			after = target;
			enabled = false;
		}

		UIDraggablePanel drag = GetComponent<UIDraggablePanel>();
		if (drag != null) drag.MoveRelative(after - before);
		else transform.localPosition = after;
	}

	/// <summary>
	/// Starts the object's spring (added if it has none) towards pos.
	/// </summary>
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

/// <summary>
/// Centres the draggable panel above it on the child nearest the view's centre, when enabled and
/// after each drag.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;

	GameObject mCenteredObject;

	UIDraggablePanel mDrag;

	/// <summary>
	/// The child the panel is centred on.
	/// </summary>
	public GameObject centeredObject { get { return mCenteredObject; } }

	void OnEnable()
	{
		Recenter();
	}

	void OnDragFinished()
	{
		if (enabled) Recenter();
	}

	void Recenter()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag == null)
			{
				enabled = false;
				return;
			}
			mDrag.onDragFinished = OnDragFinished;
		}
		UIPanel p = mDrag.panel;
		if (p == null) return;

		// The view's centre, in the panel's space.
		Transform dt = mDrag.transform;
		Vector4 clip = p.clipRange;
		Vector3 center = new Vector3(clip.x, clip.y, 0f);

		float min = float.MaxValue;
		Transform closest = null;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Transform t = transform.GetChild(i);
			Vector3 pos = NGUIMath.ToLocal(dt, NGUIMath.ToWorld(t, Vector3.zero));
			pos.z = 0f;
			float sqrDist = (pos - center).sqrMagnitude;
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}

		if (closest == null)
		{
			mCenteredObject = null;
			return;
		}
		mCenteredObject = closest.gameObject;
		Vector3 offset = NGUIMath.ToLocal(dt, NGUIMath.ToWorld(closest, Vector3.zero)) - center;
		offset = Vector3.Scale(new Vector3(offset.x, offset.y, 0f), mDrag.scale);
		offset = Vector3.Scale(offset, dt.localScale);
		SpringPanel.Begin(mDrag.gameObject, dt.localPosition - offset, springStrength);
	}
}

/// <summary>
/// A text area that shows its last maxEntries paragraphs, one per line, on its label.
/// </summary>
public class UITextList : MonoBehaviour
{
	public UILabel textLabel;

	public int maxEntries = 50;

	List<string> mParagraphs = new List<string>();

	public void Add(string text)
	{
		mParagraphs.Add(text);
		if (mParagraphs.Count > maxEntries) mParagraphs.RemoveAt(0);
		UpdateVisibleText();
	}

	public void Clear()
	{
		mParagraphs.Clear();
		UpdateVisibleText();
	}

	void UpdateVisibleText()
	{
		if (textLabel == null) textLabel = GetComponentInChildren<UILabel>();
		if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs.ToArray());
	}
}
