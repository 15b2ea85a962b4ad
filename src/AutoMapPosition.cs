/*
 * Scales this object's transform to fit a rectangle taken from a container panel, the container's
 * widget bounds or the camera's pixel rect, and then shifts it horizontally against the camera
 * width. Nothing here runs by itself, so AutoPosition must be called explicitly. It first resolves
 * the container, the camera and the UIRoot, then calls SetTheScale, then uses the resulting
 * localScale for the x offset, so that order matters. SetTheScale picks the source rectangle and
 * turns its width and height into x and y scale according to Style.
 */
using UnityEngine;

/// <summary>
/// This script will automatically position the map to match the NGUI coordinates.
/// </summary>

public class AutoMapPosition : MonoBehaviour
{
    public Transform MapTexture;
	public Camera uiCamera;
	public GameObject container;
	public Style style = Style.None;
	public Vector2 relativeSize = Vector2.one;
	public Vector2 initialSize = Vector2.one;
	public Vector2 borderPadding = Vector2.zero;

	[SerializeField][HideInInspector] private UIWidget widgetContainer;

	Transform mTrans;
	UIWidget mWidget;
	UISprite mSprite;
	UIRoot mRoot;
	Animation mAnim;
	Rect mRect;

	/// <summary>
	/// Set the widget's scale and position based on the screen and container size.
	/// </summary>

	public void AutoPosition ()
	{
		mTrans = transform;

		// A container serialized in widgetContainer is moved into container once, and the old
		// field is cleared so later calls skip this.
		if (container == null && widgetContainer != null)
		{
			container = widgetContainer.gameObject;
			widgetContainer = null;
		}

		if (uiCamera == null)
		{
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
		}

		mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        // Scaling must happen first, because the offset below reads mTrans.localScale.x.
        SetTheScale(); 
        if (MapTexture != null)
        {
             // Worked example: a MapTexture x scale of 2, a scaled width of 1000 and a camera
             // width of 1280 give (2000 - 1280) / 2 = 360.
             mTrans.localPosition = new Vector3 ((MapTexture.localScale.x * mTrans.localScale.x - uiCamera.pixelRect.width) / 2, mTrans.localPosition.y, mTrans.localPosition.z);
         
        }
	}

	/// <summary>
	/// Determine the rectangle in which the widget will be snapped.
	/// </summary>

	void SetTheScale ()
	{
		// The scale is left alone while an animation plays.
		if (mAnim != null && mAnim.isPlaying) return;
		if (style != Style.None)
		{
			UIWidget wd	= (container == null) ? null : container.GetComponent<UIWidget>();
			// This is null whenever container is null, because wd is then null too.
			UIPanel pd	= (container == null && wd == null) ? null : container.GetComponent<UIPanel>();
			float adjustment = 1f;

			if (wd != null)
			{
			}
			else if (pd != null)
			{
				if (pd.clipping == UIDrawCall.Clipping.None)
				{
					// Example: activeHeight 720 and a screen of 1920x1080 give a scale of about
					// 0.333, so the rect is about -640..640 by -360..360 in root units.
					float scale = (mRoot != null) ? (float)mRoot.activeHeight / Screen.height * 0.5f : 0.5f;
					mRect.xMin = -Screen.width * scale;
					mRect.yMin = -Screen.height * scale;
					mRect.xMax = -mRect.xMin;
					mRect.yMax = -mRect.yMin;
				}
				else
				{
					Vector4 cr = pd.clipRange;
					// clipRange holds the centre in x,y and the size in z,w, so the minimum corner
					// is the centre minus half the size.
					mRect.x = cr.x - (cr.z * 0.5f);
					mRect.y = cr.y - (cr.w * 0.5f);
					mRect.width = cr.z;
					mRect.height = cr.w;
				}
			}
			else if (container != null)
			{
				// Bounds are measured relative to the parent, so the rect is in the same space as
				// this transform's localScale.
				Transform parent = mTrans.parent;
				Bounds bounds = (parent != null) ?
					NGUIMath.CalculateRelativeWidgetBounds(parent, container.transform) :
					NGUIMath.CalculateRelativeWidgetBounds(container.transform);

				mRect.x = bounds.min.x;
				mRect.y = bounds.min.y;
                mRect.width = bounds.size.x;
                mRect.height = bounds.size.y;
			}
			else if (uiCamera != null)
			{
				mRect = uiCamera.pixelRect;
				if (mRoot != null) adjustment = mRoot.pixelSizeAdjustment;
			}
			else return;

			float diff = mRect.width;
			float h = mRect.height;

			// Only the camera branch changes adjustment, and mRoot is non-null there. Example: h
			// 1080 with activeHeight 720 gives a factor of 0.667, so a width of 1920 becomes 1280.
			if (adjustment != 1f && h > 1f)
			{
				float scaleFactor = mRoot.activeHeight / h;
				diff *= scaleFactor;
				h *= scaleFactor;
			}

			Vector3 ls = mTrans.localScale;

			if (style == Style.BasedOnHeight)
			{
				ls.x = relativeSize.x * h;
				ls.y = relativeSize.y * h;
			}
			else if (style == Style.FillKeepingRatio)
			{
				float screenRatio = diff / h;
				float textureRatio = initialSize.x / initialSize.y;

				// Example: a 1280x720 area (ratio 1.78) with a 1024x1024 texture (ratio 1) matches
				// the width, giving 1280x1280, so the height overflows.
				if (textureRatio < screenRatio)
				{
					float scale = diff / initialSize.x;
					ls.x = diff;
					ls.y = initialSize.y * scale;  
				}
				else
				{
					float scale = h / initialSize.y;
					ls.x = initialSize.x * scale;
                    ls.y = h;    
					
				}
			}
			else if (style == Style.FitInternalKeepingRatio)
			{
				float screenRatio = diff / h;
				float textureRatio = initialSize.x / initialSize.y;

				// The same 1280x720 area and 1024x1024 texture take the else branch here, giving
				// 720x720, which fits inside the area.
				if (textureRatio > screenRatio)
				{
					float scale = diff / initialSize.x;
					ls.x = diff;
					ls.y = initialSize.y * scale;
				}
				else
				{
					float scale = h / initialSize.y;
					ls.x = initialSize.x * scale;
					ls.y = h;
				}
			}
			else
			{
				if (style == Style.Both || style == Style.Horizontal)
                    ls.x = relativeSize.x * diff;
				
				if (style == Style.Both || style == Style.Vertical)
                    ls.y = relativeSize.y * h;

            }

			// When a sprite or widget reference is set, the scale ends up as Vector3.one. Border
			// padding is added only when neither is set.
			if (mSprite != null)
			{
				float pixelSize = (mSprite.atlas != null) ? mSprite.atlas.pixelSize : 1f;
                    ls.x -= borderPadding.x * pixelSize;
                    ls.y -= borderPadding.y * pixelSize;
                    ls =Vector3.one;
			}
			else if (mWidget != null)

			{
                    ls = Vector3.one;
			}
			else
			{
                    ls.x += borderPadding.x;
                    ls.y += borderPadding.y;
			}

			// The scale is written only when it differs, which avoids a redundant transform write.
			if (mTrans.localScale != ls) mTrans.localScale = ls;
		}
	}

	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,

		/// <summary>
		/// Fill the specified area, keeping the background texture's aspect ratio in the process.
		/// Part of the background may get clipped in the process.
		/// </summary>

		FillKeepingRatio,

		/// <summary>
		/// Sometimes you want the background to fit inside the specified area instead of filling it fully.
		/// </summary>

		FitInternalKeepingRatio,
	}
}
