using UnityEngine;
using System.Collections;
using System;

public class DelayManager : MonoBehaviour {

    public static DelayManager instance = null;

    enum EnumFuntionTatus
    {
        none,
        waiting,
        beganAction,
        endAction,
    }

    bool CanGoON;

    EnumFuntionTatus status;

    Action action;

    float second;

    Coroutine delayRoutine;

    void Awake() 
    {
        instance = this;
    }

    /// <summary>
    /// Only a waiting action is cancelled; an action that has already begun is left as it is.
    /// </summary>
    public void StopTheCurrentFunction()
    {
        if(status == EnumFuntionTatus.waiting)
        {
            status = EnumFuntionTatus.none;
            action = null;
            second = 0;
        }
    }

    /// <summary>
    /// Only one pending action is held, so a second call replaces the first and restarts the wait;
    /// the earlier coroutine is stopped so it cannot fire the new action.
    /// </summary>
    public void delayToFunction(float second,Action action)
    {
        this.action = action;
        this.second = second;
        status = EnumFuntionTatus.waiting;
        if (delayRoutine != null)
        {
            StopCoroutine(delayRoutine);
        }
        delayRoutine = StartCoroutine(delay());
    }

    /// <summary>
    /// The same single pending slot as delayToFunction, for an action that takes an argument.
    /// </summary>
    public void delayToFunction1<T>(float second, Action<T> action, T arg)
    {
        delayToFunction(second, () => action(arg));
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(second);
        if (action != null && status == EnumFuntionTatus.waiting)
        {
            status = EnumFuntionTatus.beganAction;
            action();
        }
    }

    public void delayToCollider(float second,Collider boxcollider)
    {
        StartCoroutine(delayColliderEnumera(second,boxcollider));
    }

    /// <summary>
    /// The collider is re-enabled only if it still exists after the wait.
    /// </summary>
    IEnumerator delayColliderEnumera(float time, Collider boxcollider)
    {
        yield return new WaitForSeconds(time);
        if (boxcollider != null)
        {
            boxcollider.enabled = true;
        }
    }

    public void StartCortine(Func<IEnumerator> action)
    {
        StartCoroutine(action());
    }

    public void StartCortine2(IEnumerator iEnumerator)
    {
        StartCoroutine(iEnumerator);
    }
}
