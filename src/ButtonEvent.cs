/*
 * Routes a click on buttonGo, which defaults to this object, to the callback set by InitAndData.
 * With no callback set, the click instead removes target, which defaults to this object, through
 * GUIManage. Clicks while this component is disabled do nothing.
 */
using UnityEngine;
using System;

public class ButtonEvent : MonoBehaviour {

    private Action<object> callback;
    private object data;

    public GameObject target;
    
    public GameObject buttonGo;

    public float LockDuationSeconds;

    void Start()
    {
        if (buttonGo == null) buttonGo = this.gameObject;
        UIEventListener.Get(buttonGo).onClick += onPress;
    }

    public void InitAndData(object Data, Action<object> Callback)
    {
        data = Data;
        callback = Callback;
    }
	
	void onPress(GameObject go)
	{
        eventFunc();
	}

	void eventFunc()
	{
        if (this.enabled)
        {
			if(target == null)target = this.gameObject;
			if(callback != null)
            {
                callback(data);
                buttinLock();
            }
			else GUIManage.Instance.RemoveRequestUI(target);
        }
    }

    void buttinLock()
    {
        // Locks only when a positive duration is set; for example, 0.5 disables the collider and
        // DelayManager re-enables it 0.5 seconds later.
        if (this.enabled && buttonGo.collider != null && buttonGo.collider.enabled && LockDuationSeconds > 0)
        {
            buttonGo.collider.enabled = false;
            DelayManager.instance.delayToCollider(LockDuationSeconds,buttonGo.collider);
        }
    }
}
