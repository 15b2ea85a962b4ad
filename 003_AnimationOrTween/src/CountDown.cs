using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

    public static CountDown instance = null;

    void Awake() 
    {
        instance = this;
    }
	
    /// <summary>
    /// Each call starts another hour-long coroutine and acquires the wake lock again, and
    /// ShutDownCountDown stops the timer without releasing the lock.
    /// </summary>
    public void StartCountDown()
    {
        StartCoroutine(delay());
        MainUICtroler.instance.AcquireTheWakeLock();
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(3600);
        MainUICtroler.instance.ReleaseTheWakeLock();
    }

    public void ShutDownCountDown()
    {
        StopAllCoroutines();
    }
}
