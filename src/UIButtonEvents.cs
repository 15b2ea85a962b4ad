/*
 * Forwards NGUI input events received by this object to a target object through SendMessage, each
 * event gated by its own public flag. Most events are wrapped in a Dictionary that holds the
 * sending object under "gameobject", the event value under the event's name, and the optional data
 * under "data". Drag, input and scroll pass their raw value instead. The init overloads either set
 * the target and data or switch the flags, and DontRequireReceiver means a target without the
 * matching method is silently skipped.
 */
using game.util;
using UnityEngine;

/************************************************
 * 
 * 暂时没有用。
 * 
 * ****/

public class UIButtonEvents : MonoBehaviour
{
    /// <summary>
    /// 事件监听。
    /// </summary>
    public GameObject target;

    /// <summary>
    /// 链接Button状态。
    /// </summary>
    public bool onHover;
    /// <summary>
    /// Each flag enables forwarding of the event with the same name; all of them are false unless
    /// set in the inspector or by init.
    /// </summary>
    public bool onPress;
    public bool onClick;
    public bool onDoubleClick;
    public bool onSelect;
    public bool onDrag;
    public bool onDrop;
    public bool onInput;
    public bool onSubmit;
    public bool onScroll;

    /// <summary>
    /// 传递的数据。
    /// </summary>
    public object data;

    /// <summary>
    /// 初始化。
    /// </summary>
    void Stat()
    {
        // Falls back to this object itself as the receiver when no target is assigned.
        if (target == null)
        {
            target = gameObject;
        }
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    /// <param name="sendGo">事件监听对象。</param>
    /// <param name="databt">按钮上的数据。</param>
    public void init(GameObject sendGo, object databt)
    {
        // Replaces target and data together; a null databt means later messages carry no "data"
        // key.
        target = sendGo;
        data = databt;
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    public void init(bool onhover, bool onpress, bool onclick, bool ondoubleClick, bool onselect, bool ondrag, bool ondrop, bool oninput, bool onsubmit, bool onscroll)
    {
        // Sets all ten flags at once, whereas the two-argument overload below changes only click
        // and drag and leaves the rest as they were.
        onHover = onhover;
        onPress = onpress;
        onClick = onclick;
        onDoubleClick = ondoubleClick;
        onSelect = onselect;
        onDrag = ondrag;
        onDrop = ondrop;
        onInput = oninput;
        onSubmit = onsubmit;
        onScroll = onscroll;
    }

    /// <summary>
    /// 初始化。
    /// </summary>
    public void init(bool onclick, bool ondrag)
    {
        onClick = onclick;
        onDrag = ondrag;
    }

    /// <summary>
    /// 鼠标覆盖时执行，适用于PC端。
    /// </summary>
    /// <param name="isOver">是否悬停。</param>
    void OnHover(bool isOver)
    {
        // Nothing is sent when the flag is off or target is null. A hover sends, for example,
        // {"gameobject": this object, "OnHover": true, "data": data}.
        if (onHover && target != null)
        {
            // A new Dictionary is built for each event, so a receiver can keep it without later
            // events overwriting its contents.
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            dic["OnHover"] = isOver;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnHover", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the press event.
    /// </summary>
    /// <param name="pressed">If set to <c>true</c> pressed.</param>
    void OnPress(bool pressed)
    {
        if (onPress && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            dic["OnPress"] = pressed;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnPress", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the click event.
    /// </summary>
    void OnClick()
    {
        // A click carries no event value, only "gameobject" and, when set, "data".
        if (onClick && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnClick", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the double click event.
    /// </summary>
    void OnDoubleClick()
    {
        if (onDoubleClick && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnDoubleClick", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the select event.
    /// </summary>
    /// <param name="selected">If set to <c>true</c> selected.</param>
    void OnSelect(bool selected)
    {
        if (onSelect && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            dic["OnSelect"] = selected;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnSelect", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the drag event.
    /// </summary>
    /// <param name="delta">Δ.</param>
    void OnDrag(Vector2 delta)
    {
        if (onDrag && target != null)
        {
            // Drag sends the raw Vector2 delta rather than a Dictionary, so the receiver's OnDrag
            // must accept a Vector2 and gets no sender or data.
            target.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the drop event.
    /// </summary>
    /// <param name="go">Go.</param>
    void OnDrop(GameObject go)
    {
        if (onDrop && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            // The dropped object is stored under "OnDrop", apart from "gameobject", which is
            // always this object.
            dic["OnDrop"] = go;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnDrop", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the input event.
    /// </summary>
    /// <param name="text">Text.</param>
    void OnInput(string text)
    {
        if (onInput && target != null)
        {
            // Input text is passed as a plain string, with no sender or data.
            target.SendMessage("OnInput", text, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the submit event.
    /// </summary>
    void OnSubmit()
    {
        // Submit, like click and double-click, puts no event value in the Dictionary.
        if (onSubmit && target != null)
        {
            Dictionary dic = new Dictionary();
            dic["gameobject"] = gameObject;
            if (data != null)
            {
                dic["data"] = data;
            }
            target.SendMessage("OnSubmit", dic, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Raises the scroll event.
    /// </summary>
    /// <param name="delta">Δ.</param>
    void OnScroll(float delta)
    {
        if (onScroll && target != null)
        {
            // Scroll sends the raw float delta, just as drag sends its raw Vector2.
            target.SendMessage("OnScroll", delta, SendMessageOptions.DontRequireReceiver);
        }
    }
}
