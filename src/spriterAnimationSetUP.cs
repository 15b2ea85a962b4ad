/*
 * Per-prefab settings; SpriteEffectAnimation reads only offset_x and offset_y, as local position.
 */
using UnityEngine;

public class spriterAnimationSetUP : MonoBehaviour {
	public float offset_x;
	public float offset_y;
	public float scale_x = 1f;
	public float scale_y = 1f;
	public float scale_z = 1f;
}
