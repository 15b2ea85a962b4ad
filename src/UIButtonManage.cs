/*
 * Guards a button against repeated taps. On release, it sends functionName to target with this
 * object as the argument, then disables selfGo's collider for LockDuationSeconds and has
 * DelayManager re-enable it.
 */
using game.util;
using UnityEngine;

/************************************************
 * 
 * 用于控制 封装好的 button，防暴击。
 * 
 * ****/

public class UIButtonManage : MonoBehaviour {
    /// <summary>
    /// 事件监听。
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Button。
    /// </summary>
    public string functionName;

    /// <summary>
    /// 自身 Object。 
    /// </summary>
    public GameObject selfGo;

    /// <summary>
    /// 盒子碰撞体。
    /// </summary>
    private Collider boxColider;

    /// <summary>
    /// 锁定 1秒。
    /// </summary>
    public float LockDuationSeconds = 1f;

    /// <summary>
    /// 初始化。
    /// </summary>
    void Start ()
    {
        if (selfGo == null)
        {
            selfGo = gameObject;
        }

        // The collider is read from selfGo, which may differ from the object named in the message;
        // without a collider the lock step does nothing.
        boxColider = selfGo.collider;

        UIEventListener.Get(selfGo).onPress += Send;
	}

    /// <summary>
    /// 发送。
    /// </summary>
    void Send(GameObject go, bool isbool)
    {
        // Only the release (isbool false) sends. An empty functionName returns before the lock, so
        // the collider stays on. With the default of 1 second, a second tap within that second
        // finds no enabled collider to hit.
        if (!isbool)
        {
            if (string.IsNullOrEmpty(functionName)){
                return;
            }
            if (target == null)
            {
                target = gameObject;
            }
            target.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            buttonControl();
        }
    }

    /// <summary>
    /// 按钮控制。
    /// </summary>
    private void buttonControl()
    {
        if (boxColider != null)
        {
            boxColider.enabled = false;
        }

        DelayManager.instance.delayToFunction(LockDuationSeconds, () => {
            if (boxColider != null)
            {
                boxColider.enabled = true;
            }
        });
    }
}
