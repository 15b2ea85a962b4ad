/*
 * Scales this plane to the orthographic camera's view at screen aspect; it divides by 10 because a
 * Unity plane mesh spans 10 units.
 */
using UnityEngine;

public class autosizePlane : MonoBehaviour {
    public Camera frontCamera;
	// Use this for initialization
	void Start () {
        float height = frontCamera.orthographicSize * 2 / 10;
        float width = height * Screen.width / Screen.height;
        this.transform.localScale = new Vector3(width, 0.1f, height);
	}
}
