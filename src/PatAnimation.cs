/*
 * Shows a 3D effect under the battle UI. It clones a same-named child of battleUI as a template
 * when one exists and loads the prefab otherwise, then forwards the effect's sprite-trigger
 * completion once through PlayCompleteEvent. end destroys the object and marks it finished.
 */
using UnityEngine;
using System;
using game.log;
public class PatAnimation : IAnimation {

	public GameObject effect;

	private bool _isEnd;

	public PatAnimation(string path){
		GameObject cache = GetCache(path);
		if(cache!=null){
			effect  = (GameObject) UnityEngine.Object.Instantiate(cache);
			// With no parent, a localScale of one is a world scale of one, and the reparenting
			// below keeps that world scale.
			effect.transform.parent= null;
			effect.transform.localScale = Vector3.one;
			effect.SetActive(true);
		}else{
			Debug_our.LogError("can not find cache!!!");
			effect = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("battleAssets/effect3d/Prefabs/"+path));
		}
		string resName = "UI Root (2D)/Camera/Anchor/UI/battleUI";
		GameObject uiBattle = GameObject.Find(resName);
		effect.transform.parent = uiBattle.transform;
		// Naming the instance after path makes it a template that GetCache can find next time.
		effect.name = path;
				
		// The effect must contain a SpriteEffectTrigger on itself or a child.
		SpriteEffectTrigger sett = effect.GetComponentInChildren<SpriteEffectTrigger>();
		SpriteEffectTrigger.PlayCompleteDelegate handle = new SpriteEffectTrigger.PlayCompleteDelegate(onPlayOver);
		sett.PlayCompleteEvent+=handle;
	}

	public delegate void PlayCompleteDelegate(object sender, EventArgs e);
	
	public event PlayCompleteDelegate PlayCompleteEvent;


	private GameObject GetCache(string path){
		string resName = "UI Root (2D)/Camera/Anchor/UI/battleUI";
		GameObject uiBattle = GameObject.Find(resName);
		for(int i=0;i<uiBattle.transform.childCount;i++){
			GameObject go = uiBattle.transform.GetChild(i).gameObject;
			if(go.name == path){
				return go;
			}
		}
		return null;
	}

	private void onPlayOver(System.Object sender, EventArgs e){
		doCallBack();
	}

	public void update(){
	}

	private void doCallBack(){
		if(PlayCompleteEvent!=null){
			PlayCompleteEvent(this,EventArgs.Empty);
		}
		PlayCompleteEvent = null;
	}

	public void end(){
		UnityEngine.Object.Destroy(effect);
		_isEnd = true;
	}

	public bool isEnd(){
		return _isEnd;
	}
}
