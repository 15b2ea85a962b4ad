using UnityEngine;

/// <summary>
/// NGUI camera is typically an orthographic camera that has a rotation and FOV to match the perspective camera.
/// This camera's purpose is to replicate the viewport position and size of a perspective camera.
/// NOTE: This will NOT work with a perspective UI. NGUI's UI system is inherently 2D orthographic.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	private Camera mCam;

    // Use this for initialization
	void Start ()
    {
        //（自己加的）方便居然自己的默认相机初始化
		mCam = camera;

        if (sourceCamera == null)
            sourceCamera = Camera.main;
	}
	
   
	void LateUpdate ()
    {
        //（自己加的）如果两个锚点都有赋值
		if (topLeft != null && bottomRight != null)
        {
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so br.y is the bottom edge and height is tl.y minus br.y. On
			// 800x600, tl (100,500) and br (300,200) give (0.125, 0.333, 0.25, 0.5).
			Rect rect = new Rect(tl.x / Screen.width, 
                br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
                (tl.y - br.y) / Screen.height);
            
			// Scales fullSize by the area's share of the screen height.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
