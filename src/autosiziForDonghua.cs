/*
 * Fits an animated scene to the screen aspect and plays its clip with a completion callback. Awake
 * stores each child's y scale, and the y position of children whose names start with zimu, as
 * ratios of the camera's orthographic size. It then rescales those children by half the
 * height-to-width ratio and sets that as the camera size. playAnimation adds an event half a
 * second before the clip ends, and the handler runs either the caller's callback or, after
 * StopEarlyer, the interrupt action, then destroys this object.
 */
using UnityEngine;
using System.Collections.Generic;
public class autosiziForDonghua : MonoBehaviour 
{  
	/// <summary>
	/// Holds the last instance to run Awake.
	/// </summary>
	public static autosiziForDonghua Instance = null;
	#region override
	public GameObject parent;

	/// <summary>
	/// the action invoke when animation stop earlier(before animation can invoke it's end callback)
	/// </summary>
	private System.Action my_interuptAction;
	/// <summary>
	/// if animation stop earlier
	/// </summary>
	private bool flagInterupt;
	/// <summary>
	/// Child ratios keyed by GameObject, so duplicate child names do not clash.
	/// </summary>
	Dictionary<GameObject,float> memery = new Dictionary<GameObject, float>();
	Dictionary<GameObject,float> memeryPostion = new Dictionary<GameObject, float>();
	
	void Awake()
	{
		Instance = this;
		flagInterupt = false;
		
		float  originalAorthographicSize = camera.orthographicSize;
		// A screen 1920 wide by 1080 high gives 0.5625 times 0.5, or 0.28125, which becomes the
		// new orthographic size.
		float nowRadion = (float)Screen.height/(float)Screen.width*0.5f;
		Debug_our.LogError(">>>>>>>>nowRadion:"+nowRadion);
		//记录原始的动画中那些数据？
		memery.Clear();
		if(parent!=null)
		{
			for(int i = 0;i < parent.transform.childCount; i++)
			{
				Transform childTrans = parent.transform.GetChild(i);
				if(childTrans.gameObject.name.StartsWith("zimu"))
				{
					Debug_our.LogError(childTrans.localPosition.y);
					memeryPostion.Add(childTrans.gameObject, childTrans.localPosition.y/originalAorthographicSize);
				}
				// A child with scale.y 2 under size 5 stores 0.4, and becomes 0.1125 after the
				// resize.
				memery.Add(childTrans.gameObject,childTrans.localScale.y / originalAorthographicSize);
			}
			
			for(int i = 0;i < parent.transform.childCount; i++)
			{
				Transform childTrans = parent.transform.GetChild(i);
				if(childTrans.gameObject.name.StartsWith("zimu"))
				{
					childTrans.gameObject.transform.localPosition = new Vector3(childTrans.gameObject.transform.localPosition.x, memeryPostion[childTrans.gameObject]*nowRadion, childTrans.gameObject.transform.localPosition.z );
				}
				childTrans.localScale = new Vector3(childTrans.localScale.x , memery[childTrans.gameObject]*nowRadion, childTrans.localScale.z);
			}
		}	
		
		
		camera.orthographicSize = nowRadion;
		
		
	}
	
	
	
	/// <summary>
	/// Marks the animation as stopped early, so completion runs interruptAction in place of the
	/// callback.
	/// </summary>
	public void StopEarlyer(System.Action interuptAction)
	{
		flagInterupt = true;
		my_interuptAction = interuptAction;
	}
	
	/// <summary>
	/// Does nothing when parent is null, so callBack never runs; each call adds one more event and
	/// completion component to the parent.
	/// </summary>
	public void playAnimation(System.Action callBack)
	{
		AnimationEvent evet = new AnimationEvent();
		if(parent!=null)
		{
			AnimationClip ani_clip = parent.animation.clip;
			// The event fires half a second before the clip ends and calls a method named
			// onEffectOver on the parent's scripts.
			evet.time = ani_clip.length*1.0f - 0.5f; //提前量，这个提前量要这么写的原因是：
			//动画内容要求这两个在stime 时间点发生的事情要同时发生，只能写总时间差
			evet.functionName = "onEffectOver";
			ani_clip.AddEvent(evet);
			EffectUICompleteCallBack uiCompleteCallBack = parent.gameObject.AddComponent<EffectUICompleteCallBack>();
			//add action to  complete callback

			
			BaseCommand.RefUIEffectCompleteDelegate setDelegate = delegate(){
				
				Debug_our.LogError(">>>>>>>>>动画播放完成啦");
				if(callBack != null)
				{
					// Both paths need callBack to be non-null; the interrupt action runs once and
					// is then cleared.
					if(!flagInterupt)
					{
						callBack.Invoke();
					}
					else
					{
						if(my_interuptAction != null)
						{
							my_interuptAction.Invoke();
							my_interuptAction = null;
						}
					}
					
				}
				// Destroys the GameObject holding this component, whichever path ran.
				Destroy(gameObject);
				
			};
			
			uiCompleteCallBack.setHandle(setDelegate);
			parent.animation.Play();
		}
	}
    #endregion
}
