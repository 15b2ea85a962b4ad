/*
 * Spawns a hit effect from battleAssets/effectAll as a sibling of the target at its world
 * position, shrunk to 0.2 scale and turned 90 degrees about the up axis; it stays until end
 * destroys it.
 */
using UnityEngine;
using game.log;
public class HitAnimation : IAnimation {

	private GameObject effect;

	private bool _isEnd;

	public HitAnimation(GameObject target,string path){
		Debug_our.Log(path);
		effect = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("battleAssets/effectAll/"+path));
		effect.transform.parent = target.transform.parent;
		effect.transform.position = target.transform.position;
		Vector3 v = effect.transform.localScale;
		v.x*=0.2f;
		v.y*=0.2f;
		v.z*=0.2f;
		effect.transform.localScale = v;
		effect.transform.Rotate(Vector3.up*90);

	}

	public void update(){
	}

	public void end(){
		UnityEngine.Object.Destroy(effect);
		_isEnd = true;
	}

	public bool isEnd(){
		return _isEnd;
	}
}
