using UnityEngine;
using System.Collections;

public class CountDown : MonoBehaviour {

    public static CountDown instance = null;

    int heldLocks;

    void Awake() 
    {
        instance = this;
    }
	
    /// <summary>
    /// Each call starts another hour-long coroutine and acquires the wake lock again, and
    /// ShutDownCountDown stops the timers and releases each lock that they still hold.
    /// </summary>
    public void StartCountDown()
    {
        StartCoroutine(delay());
        MainUICtroler.instance.AcquireTheWakeLock();
        heldLocks++;
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(3600);
        heldLocks--;
        MainUICtroler.instance.ReleaseTheWakeLock();
    }

    public void ShutDownCountDown()
    {
        StopAllCoroutines();
        for (; heldLocks > 0; heldLocks--)
            MainUICtroler.instance.ReleaseTheWakeLock();
    }
}
