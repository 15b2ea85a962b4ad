// Stand-in for NGUI 2.x's helper classes NGUITools and NGUIMath: the calls the code makes, plus
// the local-space conversions the other NGUI stand-ins share.
using System.Text.RegularExpressions;
using UnityEngine;

public static class NGUITools
{
	/// <summary>
	/// Destroys the object; a GameObject leaves its parent at once, so the parent's children no
	/// longer count it for the rest of the frame.
	/// </summary>
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}

	/// <summary>
	/// The first component of the type on the object or on one of its parents; a search finds what is there,
	/// and makes nothing on missing art.
	/// </summary>
	public static T FindInParents<T>(GameObject go) where T : Component
	{
		if (go == null) return null;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			T[] comps = t.gameObject.GetComponents<T>();
			if (comps.Length > 0) return comps[0];
		}
		return null;
	}

	/// <summary>
	/// The first camera that draws the given layer.
	/// </summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int layerMask = 1 << layer;
		foreach (Camera cam in Camera.allCameras)
		{
			if ((cam.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	/// <summary>
	/// The object's path from its root, e.g. "UI Root/Camera/Login"; empty for no object.
	/// </summary>
	public static string GetHierarchy(GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent)
		{
			path = t.name + "/" + path;
		}
		return "\"" + path + "\"";
	}

	static readonly Regex mSymbols = new Regex(@"\[(-|[0-9a-fA-F]{6})\]");

	/// <summary>
	/// The text without its colour codes ([rrggbb] and [-]).
	/// </summary>
	public static string StripSymbols(string text)
	{
		return (text == null) ? null : mSymbols.Replace(text, "");
	}
}

public static class NGUIMath
{
	/// <summary>
	/// Bounds of the active widgets under trans, in trans's own space.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform trans)
	{
		return CalculateRelativeWidgetBounds(trans, trans);
	}

	/// <summary>
	/// Bounds of the active widgets under child, in root's space. A widget spans its
	/// relativeSize around its own position, scaled by its transform.
	/// </summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform root, Transform child)
	{
		UIWidget[] widgets = child.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);

		Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		foreach (UIWidget w in widgets)
		{
			Vector2 size = w.relativeSize;
			for (int corner = 0; corner < 4; ++corner)
			{
				Vector3 local = new Vector3(((corner & 1) == 0 ? -0.5f : 0.5f) * size.x, ((corner & 2) == 0 ? -0.5f : 0.5f) * size.y, 0f);
				Vector3 p = ToLocal(root, ToWorld(w.transform, local));
				if (p.x < min.x) min.x = p.x;
				if (p.y < min.y) min.y = p.y;
				if (p.z < min.z) min.z = p.z;
				if (p.x > max.x) max.x = p.x;
				if (p.y > max.y) max.y = p.y;
				if (p.z > max.z) max.z = p.z;
			}
		}
		return new Bounds((min + max) * 0.5f, max - min);
	}

	/// <summary>
	/// A point in t's local space, in world space.
	/// </summary>
	internal static Vector3 ToWorld(Transform t, Vector3 local)
	{
		for (; t != null; t = t.parent)
		{
			local = t.localRotation * Vector3.Scale(t.localScale, local) + t.localPosition;
		}
		return local;
	}

	/// <summary>
	/// A world-space point, in t's local space.
	/// </summary>
	internal static Vector3 ToLocal(Transform t, Vector3 world)
	{
		if (t == null) return world;
		Vector3 p = ToLocal(t.parent, world);
		p = Quaternion.Inverse(t.localRotation) * (p - t.localPosition);
		Vector3 s = t.localScale;
		return new Vector3(s.x != 0f ? p.x / s.x : 0f, s.y != 0f ? p.y / s.y : 0f, s.z != 0f ? p.z / s.z : 0f);
	}
}
