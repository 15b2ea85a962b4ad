/*
 * Plays a 2D sprite-frame effect attached to a target object and reports its end once through
 * PlayCompleteEvent. The constructor loads the prefab, positions it, sets up its UISpriteAnimation
 * and hooks a SpriteEffectTrigger on the same object; the trigger's completion reaches onPlayOver
 * and then doCallBack. end destroys the object and sets the flag that isEnd returns.
 */
using UnityEngine;
using System;
using game.log;
public class SpriteEffectAnimation : IAnimation {
   /// <summary>
   /// Base frame rate; MoveSkillCommand multiplies it by a speed factor for the fly effect.
   /// </summary>
   public static int DEFAULT_SPEED = 24;
	public GameObject effect;
	
	private bool _isEnd;

    public delegate void PlayCompleteDelegate(object sender, EventArgs e);
	
	public event PlayCompleteDelegate PlayCompleteEvent;
	/////////////////////////////////////////////////////////////////////////////////
	//                
	// Method
	//                
	/////////////////////////////////////////////////////////////////////////////////
	public SpriteEffectAnimation(GameObject target,string path, int speed, bool autoDestroy){
		   game.log.Log.LogError(">>>>>>>>>>>>>battleAssets/effect2d/"+path);
		   effect = (GameObject) UnityEngine.Object.Instantiate(Resources.Load("battleAssets/effect2d/"+path));
		   effect.transform.parent = target.transform;
		   effect.transform.localPosition = Vector3.zero;
		   effect.transform.localScale = new Vector3(1,1,1);
		
		   spriterAnimationSetUP spasu = effect.GetComponent<spriterAnimationSetUP>();
		   if (spasu != null) {
		   	    Vector3 tvector3 =  effect.transform.localPosition;
			    // Offsets come from an optional spriterAnimationSetUP on the prefab; without one,
			    // the effect sits at the target's origin.
			    tvector3.x = spasu.offset_x;
			    tvector3.y = spasu.offset_y;
			    effect.transform.localPosition = tvector3;
		   }
		
		   Vector3 vector3 =  effect.transform.localPosition;
		   // Set after the offset, so z is -220 in every case.
		   vector3.z = -220;
		   effect.transform.localPosition = vector3;
		
		   // The prefab must carry a UISpriteAnimation; it is made non-looping and reset, so it
		   // plays once from the first frame at the given fps.
		   UISpriteAnimation anim =  (UISpriteAnimation)effect.GetComponent("UISpriteAnimation");
		   anim.framesPerSecond = speed;
		   anim.autoDestroy = autoDestroy;
		   anim.loop = false;
		   anim.Reset();
		
			// A trigger is added when missing, so every prefab has the completion path.
			SpriteEffectTrigger set = effect.GetComponent<SpriteEffectTrigger>();
			if(set == null){
				set = effect.AddComponent<SpriteEffectTrigger>();
			}
			SpriteEffectTrigger.PlayCompleteDelegate handle = new SpriteEffectTrigger.PlayCompleteDelegate(onPlayOver);
			set.PlayCompleteEvent+=handle;
			// Registers the effect object for the animation's play-complete event.
			anim.addEventListener(effect, UISpriteAnimation.EVENT_PLAY_EOMPLETE);
	}

	
	/////////////////////////////////////////////////////////////////////////////////
	//                
	// EventHandler
	//                
	/////////////////////////////////////////////////////////////////////////////////
	
	private void onPlayOver(System.Object sender, EventArgs e){
		doCallBack();
	}

	/////////////////////////////////////////////////////////////////////////////////
	//                
	// Private Method
	//                
	/////////////////////////////////////////////////////////////////////////////////
	public void update(){
	}
	
	private void doCallBack(){
		if(PlayCompleteEvent!=null){
			PlayCompleteEvent(this, EventArgs.Empty);	
		}
		// Clearing the subscribers makes the callback fire at most once per instance.
		PlayCompleteEvent = null;
	}
	/////////////////////////////////////////////////////////////////////////////////
	//                
	// Getter & Setter
	//                
	/////////////////////////////////////////////////////////////////////////////////	
	public void end(){
		UnityEngine.Object.Destroy(effect);
		_isEnd = true;
	}
	
	public bool isEnd(){
		return _isEnd;
	}
	
}
