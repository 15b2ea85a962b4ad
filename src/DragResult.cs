/*
 * Forwards a drop on this object to trans as a DragFinish message. The message carries the dropped
 * object's transform followed by this collider's transform; a missing receiver is ignored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 为了响应拖拽 用的脚本。
/// 挂在父级上面。子级有方法response。
/// 或者子级有这个挂载。
/// </summary>
public class DragResult : MonoBehaviour {
    public Transform trans = null;

    private void OnDrop(GameObject go)
    {
        List<Transform> list =new List<Transform>();
        list.Add(go.transform);
        list.Add(this.collider.transform);//发送给被拖拽的和拖住的 参考gameeditor的代码
        trans.SendMessage("DragFinish", list, SendMessageOptions.DontRequireReceiver);//发送给父级别一个方法！用于响应。
    }
}
