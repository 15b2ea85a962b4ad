/*
 * Spawns an effect from a raw Resources path next to a target and keeps it following the target on
 * each update, offset by +0.5 z and -0.15 y in world space; end destroys it.
 */
using UnityEngine;
using System;
using game.log;
public class TaijiEffectAnimation : IAnimation {

	private GameObject effect;
	private bool _isEnd;
	private GameObject target;

	public TaijiEffectAnimation(GameObject target,string path){
		this.target = target;
		effect = (GameObject) UnityEngine.Object.Instantiate(Resources.Load(path));
		Vector3 vv = target.transform.position;
		effect.transform.position = vv;
		// e.g. a target at (1, 0, 0) puts the effect at (1, -0.15, 0.5).
		Vector3 p = vv;
		p.z+=0.5f;
		p.y-=0.15f;
		effect.transform.position = p;
		// The parent is set after positioning; Unity keeps the world position when reparenting.
		effect.transform.parent = target.transform.parent;
		// Tilted 15 degrees about the left axis and shrunk to a tenth of the prefab scale.
		effect.transform.Rotate(Vector3.left*15);
		Vector3 v = effect.transform.localScale;
		v.x*=0.1f;
		v.y*=0.1f;
		v.z*=0.1f;

		effect.transform.localScale = v;

	}

	public void update(){
		Vector3 vv = target.transform.position;
		effect.transform.position = vv;
		Vector3 p = vv;
		p.z+=0.5f;
		p.y-=0.15f;

		effect.transform.position = p;

	}

	public void end(){
		UnityEngine.Object.Destroy(effect);
		_isEnd = true;
	}

	public bool isEnd(){
		return _isEnd;
	}
}
