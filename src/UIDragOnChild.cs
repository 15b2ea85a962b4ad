using UnityEngine;

/// <summary>
/// Put on a panel's content (a grid): a press and drag on it drags the draggable panel above it.
/// </summary>
public class UIDragOnChild : MonoBehaviour
{
	bool mPressed;

	void OnPress(bool pressed)
	{
		if (!enabled) return;
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag == null) return;
		mPressed = pressed;
		drag.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (!enabled || !mPressed) return;
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null) drag.Drag(delta);
	}

	/// <summary>
	/// Forgets a drag in progress: further moves wait for a new press.
	/// </summary>
	public void ReSet()
	{
		mPressed = false;
	}
}
