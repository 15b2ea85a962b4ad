/*
 * Restarts every ParticleSystem and legacy Animation under this object, inactive children
 * included, either looping or playing once. Start uses the play-once variant, and both variants
 * are also on the Inspector context menu.
 */
using UnityEngine;

public class ParticleAndAnimation : MonoBehaviour {
	void Start () {
		PlayOnce();
	}
	
	[ContextMenu("Play Loop")] public void PlayLoop () {
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem p in particles) {
			p.loop = true;
			p.Play();
		}
		Animation[] anims = GetComponentsInChildren<Animation>(true);
		foreach (Animation a in anims) {
			// Loop wrap mode repeats each clip until something else stops it.
			a.wrapMode = WrapMode.Loop;
			a.Play();
		}
	}
	
	[ContextMenu("Play Once")] public void PlayOnce () {
		ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem p in particles) {
			p.loop = false;
			p.Play();
		}
		Animation[] anims = GetComponentsInChildren<Animation>(true);
		foreach (Animation a in anims) {
			a.wrapMode = WrapMode.Once;
			a.Play();
		}
	}
}
