/*
 * Lets a slot be picked up and dragged with the left mouse button, then returns it to its old
 * place on release. A drop onto the slot sends trans a DragFinish message with the dropped object
 * and the collider's parent.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 拖动插槽的脚本。
/// 挂载在插槽上面。
/// 要求:
/// 这个脚本作用就是响应在插槽上的拖拽操作。
/// 首先在插槽下面有 孩子物体 但是不能有collider
/// 
/// </summary>
public class ItemDrag : MonoBehaviour {

    private bool mIsPress = false;
    private bool isDrag = false;
    float mTime = 0f;
    Vector3 positionV3;
    Vector3 scaleV3;

    public Transform trans = null;


    Vector3 tempV3 = new Vector3();
    System.Object mObj;
    public System.Object MyObj 
    {
        get { return mObj; }
        set { mObj = value; }
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            // The pre-press position and scale are stored so that a finished drag can restore
            // them.
            positionV3 = transform.localPosition;
            scaleV3 = transform.localScale;
        }
        else
        {
            if (isDrag)
            {
                isDrag = false;
                transform.localScale = scaleV3;
                transform.localPosition = positionV3;
            }
            else
            {
                //停留一下执行任何操作？o.o!
            }
            tempV3 = Vector3.zero;
        }
        if (collider != null)
        {
            // The collider is off while pressed, so the drop ray can reach whatever lies
            // underneath.
            collider.enabled = !isPressed;//碰撞器禁用！
        }

    }

    private void OnDrag(Vector2 delta)
    {
        // NGUI reports the left mouse button as touch id -1, so touches and other buttons never
        // drag.
        if (UICamera.currentTouchID == -1) // 左键点击 拖拽
        {
            if (!isDrag)
            {
                tempV3 += new Vector3(delta.x, delta.y);//计算位移差
                float distanceF = Vector3.Distance(tempV3, Vector3.zero);//算出正数
                // A drag starts only after the summed movement exceeds 15. For example, deltas
                // (10,0) then (8,6) total (18,6), whose length is about 19.
                if (distanceF > 15f)//举例大于15
                {
                    isDrag = true;
                    tempV3 = Vector3.zero;
                    // The item grows by one on each axis while dragged; OnPress restores the
                    // stored scale afterward.
                    transform.localScale = transform.localScale + Vector3.one;
                    Vector3 hitLocal = transform.parent != null ? transform.parent.InverseTransformPoint(UICamera.lastHit.point) : UICamera.lastHit.point;
                    // Snaps the item to the last hit point, converted into the parent's local
                    // space, with z set to -1.
                    transform.localPosition = new Vector3(hitLocal.x, hitLocal.y, -1);//对准鼠标
                }
            }
            else
            {
                transform.localPosition += new Vector3(delta.x, delta.y);//增量移动
            }
        }
    }

    private void OnDrop(GameObject go)
    {
        List<Transform> list = new List<Transform>();
        Debug.LogError("拖拽的name:" + go.name);
        list.Add(go.transform);
        // The second entry is the collider's parent, not the collider's own transform.
        list.Add(collider.transform.parent);//发送给被拖拽的和拖住的 参考gameeditor的代码
        trans.SendMessage("DragFinish",list,SendMessageOptions.DontRequireReceiver);//发送给父级别一个方法！用于响应。
    }

}
