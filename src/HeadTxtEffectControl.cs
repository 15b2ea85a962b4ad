/*
 * Plays the object's legacy Animation once after a delay, then destroys the object. play shrinks
 * it to 0.1 scale while it waits; doWait restores full scale and starts the clip, and delete later
 * destroys the object and runs the stored callback.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// 单独播放头像文本动画类
/// 解决动画在前段代码中控制太困难
/// </summary>
public class HeadTxtEffectControl : MonoBehaviour {

	//延迟播放时间
	private float delay;
	//播放完后回调函数
	private System.Action callBack;

	void Start () {
	
	}
	
	void Update () {
	
	}



	/// <summary>
	/// 播放头像文本动画
	/// </summary>
	/// <param name="delay">延迟播放时间 0则立即播放.</param>
	/// <param name="cAction">C action.播放完后的回调函数</param>
	public void play(float delay ,System.Action cAction){
		this.delay = delay;
		this.callBack = cAction;

		gameObject.transform.localScale = new Vector3(0.1f,0.1f,0.1f);
		StartCoroutine (doWait(delay));
	}



      //处理延迟
      IEnumerator  doWait(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		gameObject.transform.localScale = new Vector3(1f,1f,1f);
		animation.Play ();
		// The object outlives the clip by half its length. For example, a 2 s clip is removed 3 s
		// after it starts.
		StartCoroutine(delete(animation.clip.length * 1.5f));

	}
	
	//删除一切
	IEnumerator  delete(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		Destroy(gameObject);
		if(callBack!=null){
			callBack();
		}
	}
}
