/*
 * Plays the looping effects around a guide target. StartTexiao starts a continuous spin on caiquan
 * and two expanding, fading rings, with baiquan2 starting 0.5 s after baiquan1 so their pulses
 * alternate. Each loop restarts itself from its own tween's onFinished callback, and nothing in
 * this class stops them.
 */
using UnityEngine;
using System.Collections;

public class GuidHandControler : MonoBehaviour {

    public GameObject caiquan;
    public GameObject baiquan1;
    public GameObject baiquan2;
	
    /// <summary>
    /// 指引开始
    /// </summary>
    public void StartTexiao() {
        beganRotationFirstCircle(null);
        beganScaleAndAlphaBaiquan1(null);
        StartCoroutine(delaystart());
    }
    /// <summary>
    /// Snapping back to 0° after the 359° half is only a 1° jump, so the two half turns read as one
    /// continuous spin.
    /// </summary>
    void beganRotationFirstCircle(UITweener tweener) {
        caiquan.transform.localRotation = Quaternion.Euler(new Vector3(0, 0f, 0));
        TweenRotation t=TweenRotation.Begin(caiquan, 1f, Quaternion.Euler(new Vector3(0, 0f, 180)));
        t.onFinished = beganRotationSecondCircle;
        
    }
    void beganRotationSecondCircle(UITweener tweener)
    {
        // Turns on toward 359 degrees rather than 0, so the tween keeps going forward instead of
        // reversing; finishing restarts the first half.
        TweenRotation t = TweenRotation.Begin(caiquan, 1f, Quaternion.Euler(new Vector3(0, 0f, 359)));
        t.onFinished = beganRotationFirstCircle;
    }
    /// <summary>
    /// Resets to 0.8 scale and full alpha, then grows to 2.2 while fading to 0 over 1 s. The alpha
    /// tween's finish restarts the cycle; the scale tween has no callback.
    /// </summary>
    void beganScaleAndAlphaBaiquan1(UITweener tweener)
    {
        baiquan1.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        TweenScale t = TweenScale.Begin(baiquan1, 1, new Vector3(2.2f, 2.2f, 2.2f));
        baiquan1.GetComponentInChildren<UIWidget>().alpha = 1.0f;
        TweenAlpha tt = TweenAlpha.Begin(baiquan1, 1, 0.0f);
        tt.onFinished = beganScaleAndAlphaBaiquan1;
    }
    /// <summary>
    /// Same cycle as the first ring, but the scale runs from 1.0 to 2.5.
    /// </summary>
    void beganScaleAndAlphaBaiquan2(UITweener tweener)
    {
        baiquan2.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        TweenScale t = TweenScale.Begin(baiquan2, 1, new Vector3(2.5f, 2.5f, 2.5f));
        baiquan2.GetComponentInChildren<UIWidget>().alpha = 1.0f;
        TweenAlpha tt = TweenAlpha.Begin(baiquan2, 1, 0.0f);
        tt.onFinished = beganScaleAndAlphaBaiquan2;
        
    }
    /// <summary>
    /// The half-second wait puts the second ring half a cycle behind the first.
    /// </summary>
    IEnumerator delaystart()
    {
        yield return new WaitForSeconds(0.5f);
        beganScaleAndAlphaBaiquan2(null);
    }
    
	// Update is called once per frame

	void Update () {
	
	}
}
