/*
 * Routes the one NGUI event picked by trigger either to the action callback or, when no callback
 * is set, to functionName on target through SendMessage. Event values are packed into a reused
 * Dictionary with "gameobject", the event key and "data". With includeChildren, the message goes
 * to target and to each of its descendants. Hover state is kept in mHighlighted, so re-enabling
 * the component can replay the current highlight.
 */
using game.util;
using System;
using UnityEngine;
using System.Collections.Generic;

/************************************************
 * 
 * 暂时没有用。
 * 
 * ****/

public class UIButtonTools : MonoBehaviour
{
    /// <summary>
    /// 触发方式。
    /// </summary>
    public enum Trigger
    {
        OnSubmit,
        OnClick,
        OnDoubleClick,
        OnHover,
        OnPress,
        OnSelect,
        OnScroll,
        OnDrag,
        OnDrop,
        OnInput,
        OnKey,
    }

    /// <summary>
    /// 事件监听。
    /// </summary>
    public Action<object, object, object> action;

    /// <summary>
    /// Only the event matching this value is forwarded; every other handler returns without effect,
    /// except OnHover, which still records the highlight.
    /// </summary>
    public Trigger trigger = Trigger.OnClick;

    /// <summary>
    /// 事件监听。
    /// </summary>
    public GameObject target;

    /// <summary>
    /// Button。
    /// </summary>
    public string functionName;

    /// <summary>
    /// 是否暴雷给子对象。
    /// </summary>
    public bool includeChildren = false;

    /// <summary>
    /// 传递的数据。
    /// </summary>
    private object data;

    /// <summary>
    /// Set in Start so that OnEnable can tell a later re-enable from the first enable, which Unity
    /// runs before Start.
    /// </summary>
    private bool mStarted;

    /// <summary>
    /// The last hover state seen while enabled; OnEnable asks UICamera for the current highlight
    /// only when this is true.
    /// </summary>
    private bool mHighlighted;

    /// <summary>
    /// 简单的数据结构 
    /// </summary>
    private Dictionary dic;


    /// <summary>
    /// 初始化。
    /// </summary>
    /// <param name="callback">事件回调。</param>
    /// <param name="databt">按钮上的数据。</param>
    public void init(Action<object, object, object> callback, object databt)
    {
        // In every handler, a non-null callback takes precedence over functionName, so when both
        // are set nothing goes out by SendMessage.
        action = callback;
        data = databt;
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    public void init(string functionname, GameObject sendGo, object databt)
    {
        // Setting functionName here does not clear action, and any callback set earlier still
        // takes precedence.
        functionName = functionname;
        target = sendGo;
        data = databt;
    }

    void Start()
    {
        mStarted = true;
    }

    void OnEnable()
    {
        // On a re-enable after Start with a remembered highlight, OnHover is replayed with
        // UICamera's current state, which is false if the pointer has left in the meantime.
        if (mStarted && mHighlighted)
            OnHover(UICamera.IsHighlighted(gameObject));
    }

    /// <summary>
    /// Raises the submit event.
    /// </summary>
    void OnSubmit()
    {
        if (enabled && trigger == Trigger.OnSubmit)
        {
            if (action != null)
            {
                // Click-like events call action(sender, data, null), while events with a value
                // call action(sender, value, data); for example, a scroll of 0.5 calls
                // action(gameObject, 0.5f, data).
                action(gameObject, data, null);
            }
            else
            {
                // An empty key means the Dictionary holds only "gameobject" and, when set, "data".
                Send(string.Empty, null);
            }
        }
    }

    /// <summary>
    /// Raises the select event.
    /// </summary>
    /// <param name="selected">If set to <c>true</c> selected.</param>
    void OnSelect(bool selected)
    {
        if (enabled && trigger == Trigger.OnSelect)
        {
            if (action != null)
            {
                action(gameObject, selected, data);
            }
            else
            {
                Send("OnSelect", selected);
            }
        }
    }

    /// <summary>
    /// Raises the scroll event.
    /// </summary>
    /// <param name="delta">Δ.</param>
    void OnScroll(float delta)
    {
        if (enabled && trigger == Trigger.OnScroll)
        {
            if (action != null)
            {
                action(gameObject, delta, data);
            }
            else
            {
                Send("OnScroll", delta);
            }
        }
    }

    /// <summary>
    /// Raises the drop event.
    /// </summary>
    /// <param name="go">Go.</param>
    void OnDrop(GameObject go)
    {
        if (enabled && trigger == Trigger.OnDrop)
        {
            if (action != null)
            {
                action(gameObject, go, data);
            }
            else
            {
                Send("OnDrop", go);
            }
        }
    }

    /// <summary>
    /// Raises the input event.
    /// </summary>
    /// <param name="text">Text.</param>
    void OnInput(string text)
    {
        if (enabled && trigger == Trigger.OnInput)
        {
            if (action != null)
            {
                action(gameObject, text, data);
            }
            else
            {
                Send("OnInput", text);
            }
        }
    }

    /// <summary>
    /// Raises the key event.
    /// </summary>
    /// <param name="key">Key.</param>
    void OnKey(KeyCode key)
    {
        if (enabled && trigger == Trigger.OnKey)
        {
            if (action != null)
            {
                action(gameObject, key, data);
            }
            else
            {
                Send("OnKey", key);
            }
        }
    }

    /// <summary>
    /// 鼠标覆盖时执行，适用于PC端。
    /// </summary>
    /// <param name="isOver">是否悬停。</param>
    void OnHover(bool isOver)
    {
        if (enabled)
        {
            if (trigger == Trigger.OnHover)
            {
                if (action != null)
                {
                    action(gameObject, isOver, data);
                }
                else
                {
                    Send("OnHover", isOver);
                }
            }
            // The highlight is recorded whatever the trigger, so OnEnable can replay it even when
            // hover is not the forwarded event.
            mHighlighted = isOver;
        }
    }

    /// <summary>
    /// Raises the press event.
    /// </summary>
    /// <param name="isPressed">If set to <c>true</c> pressed.</param>
    void OnPress(bool isPressed)
    {
        if (enabled && trigger == Trigger.OnPress)
        {
            if (action != null)
            {
                action(gameObject, isPressed, data);
            }
            else
            {
                Send("OnPress", isPressed);
            }
        }
    }

    /// <summary>
    /// Raises the click event.
    /// </summary>
    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
        {
            if (action != null)
            {
                action(gameObject, data, null);
            }
            else
            {
                Send(string.Empty, null);
            }
        }
    }

    /// <summary>
    /// Raises the drag event.
    /// </summary>
    /// <param name="delta">Δ.</param>
    void OnDrag(Vector2 delta)
    {
        if (enabled && trigger == Trigger.OnDrag)
        {
            if (action != null)
            {
                action(gameObject, delta, data);
            }
            else
            {
                Send("OnDrag", delta);
            }
        }
    }

    /// <summary>
    /// Raises the double click event.
    /// </summary>
    void OnDoubleClick()
    {
        if (enabled && trigger == Trigger.OnDoubleClick)
        {
            if (action != null)
            {
                action(gameObject, data, null);
            }
            else
            {
                Send(string.Empty, null);
            }
        }
    }

    /// <summary>
    /// 发送。
    /// </summary>
    private void Send(string dickey, object buttonData)
    {
        // Without a functionName nothing is sent, even when a target is set.
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        if (target == null)
        {
            target = gameObject;
        }
        if (includeChildren)
        {
            // GetComponentsInChildren returns target's own Transform as well, so target receives
            // the message along with each descendant, and with the default arguments inactive
            // children are left out.
            Transform[] list = target.GetComponentsInChildren<Transform>();
            for (int i = 0, imax = list.Length; i < imax; ++i)
            {
                Transform t = list[i];
                // The same dic is cleared and refilled for each child, so every receiver is handed
                // one shared instance whose contents last only for its own SendMessage call.
                if (dic == null)
                {
                    dic = new Dictionary();
                }
                else
                {
                    dic.Clear();
                }
                dic["gameobject"] = gameObject;
                if (!string.IsNullOrEmpty(dickey))
                {
                    // In this branch the key is stored even when buttonData is null; the
                    // single-target branch below skips null values.
                    dic[dickey] = buttonData;
                }
                if (data != null)
                {
                    dic["data"] = data;
                }

                t.gameObject.SendMessage(functionName, dic, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            if (dic == null)
            {
                dic = new Dictionary();
            }
            else
            {
                dic.Clear();
            }
            dic["gameobject"] = gameObject;
            // For example, OnSelect(false) stores "OnSelect": false, because a boxed false is not
            // null, while OnDrop with a null object adds no "OnDrop" key.
            if (!string.IsNullOrEmpty(dickey) && buttonData != null)
            {
                dic[dickey] = buttonData;
            }

            if (data != null)
            {
                dic["data"] = data;
            }
            target.gameObject.SendMessage(functionName, dic, SendMessageOptions.DontRequireReceiver);
        }
    }
}
