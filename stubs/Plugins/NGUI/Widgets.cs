// Stand-in for NGUI 2.x's widgets, atlas, panel, draw-call clipping and root: UIWidget, UILabel,
// UISprite, UISlicedSprite, UITexture, UIAtlas, UIPanel, UIDrawCall, UIRoot. Nothing is drawn: the
// widgets keep what the code sets on them.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of everything that would be drawn: a colour (with its alpha) and a depth.
/// </summary>
public class UIWidget : MonoBehaviour
{
	[SerializeField] Color mColor = Color.white;

	public int depth;

	public Color color { get { return mColor; } set { mColor = value; } }

	public float alpha { get { return mColor.a; } set { mColor.a = value; } }

	/// <summary>
	/// Size in local units before the transform's scale; NGUI 2.x widgets are sized by their scale.
	/// </summary>
	public virtual Vector2 relativeSize { get { return Vector2.one; } }

	/// <summary>
	/// Snaps the position to whole units.
	/// </summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		transform.localPosition = pos;
	}
}

/// <summary>
/// A line of text with an outline or shadow effect.
/// </summary>
public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
	}

	[SerializeField] string mText = "";

	public Effect effectStyle = Effect.None;

	public Color effectColor = Color.black;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	/// <summary>
	/// Printed size in units of the font size, measured without a font: the longest line in ems
	/// (a character below U+0100 counts half an em) by the number of lines, colour codes left out.
	/// </summary>
	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = NGUITools.StripSymbols(mText).Split('\n');
			float width = 0f;
			foreach (string line in lines)
			{
				float w = 0f;
				foreach (char c in line) w += (c < '\u0100') ? 0.5f : 1f;
				if (w > width) width = w;
			}
			return new Vector2(width, lines.Length);
		}
	}
}

/// <summary>
/// A sprite out of an atlas, named by spriteName.
/// </summary>
public class UISprite : UIWidget
{
	public UIAtlas atlas;

	[SerializeField] string mSpriteName = "";

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	/// <summary>
	/// Nothing to recompute: the stand-in keeps no texture coordinates.
	/// </summary>
	public void UpdateUVs(bool force)
	{
	}

	/// <summary>
	/// NGUI sizes the sprite from its atlas entry and does nothing when the atlas has no such
	/// sprite; the stand-in's atlases hold names only, so only the position is snapped.
	/// </summary>
	public override void MakePixelPerfect()
	{
		if (atlas == null || atlas.spriteList.Find(s => s.name == mSpriteName) == null) return;
		base.MakePixelPerfect();
	}
}

/// <summary>
/// A nine-sliced sprite: the same as a sprite here.
/// </summary>
public class UISlicedSprite : UISprite
{
}

/// <summary>
/// A widget showing a whole texture.
/// </summary>
public class UITexture : UIWidget
{
	public Texture mainTexture;

	public Shader shader;

	/// <summary>
	/// Scales the widget to the texture's size in pixels, as NGUI does. A texture without pixels
	/// (missing art) leaves the scale as it is.
	/// </summary>
	public override void MakePixelPerfect()
	{
		Texture tex = mainTexture;
		if (tex != null && tex.width > 0 && tex.height > 0)
		{
			transform.localScale = new Vector3(tex.width, tex.height, 1f);
		}
		base.MakePixelPerfect();
	}
}

/// <summary>
/// The list of sprites packed into one texture.
/// </summary>
public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite
	{
		public string name;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	public float pixelSize = 1f;
}

/// <summary>
/// Holds NGUI's clipping modes.
/// </summary>
public class UIDrawCall : MonoBehaviour
{
	public enum Clipping
	{
		None,
		HardClip,
		AlphaClip,
		SoftClip,
	}
}

/// <summary>
/// A group of widgets with an alpha and an optional clip rectangle: clipRange is (centre x,
/// centre y, width, height) in the panel's local space.
/// </summary>
public class UIPanel : MonoBehaviour
{
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

	[SerializeField] Vector4 mClipRange = Vector4.zero;

	[SerializeField] float mAlpha = 1f;

	public Vector4 clipRange { get { return mClipRange; } set { mClipRange = value; } }

	public float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
}

/// <summary>
/// Top of the UI hierarchy. Pixel-perfect scaling: the UI is as tall as the screen, kept between
/// minimumHeight and maximumHeight.
/// </summary>
public class UIRoot : MonoBehaviour
{
	public int minimumHeight = 320;

	public int maximumHeight = 1536;

	public int activeHeight
	{
		get { return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight); }
	}

	public float pixelSizeAdjustment
	{
		get
		{
			int height = Screen.height;
			if (height > maximumHeight) return (float)maximumHeight / height;
			if (height < minimumHeight) return (float)minimumHeight / height;
			return 1f;
		}
	}
}
