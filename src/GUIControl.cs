using UnityEngine;

/// <summary>
/// Base of the screens opened through GUIManage. GUIManage sends InitData when it opens one;
/// mediators pass server data in through UpdateData. A screen's panels are its direct children:
/// ChangeUI shows the panel named like the clicked object and hides the others, then
/// ChangeUIFinish lets the screen fill it. Close removes the screen and returns to the one below
/// it, or to the main screen.
/// </summary>
public class GUIControl : MonoBehaviour
{
    /// <summary>
    /// The tab or panel currently chosen, for screens that switch between several.
    /// </summary>
    protected GameObject defaultGameObj;

    protected virtual void Awake()
    {
    }

    protected virtual void InitData()
    {
    }

    public virtual void UpdateData(params object[] v)
    {
    }

    protected virtual void Close()
    {
        GUIManage.Instance.CloseRequestUI(gameObject);
    }

    /// <summary>
    /// gameObj is the clicked object; the panel of the same name among this screen's children is
    /// shown.
    /// </summary>
    protected virtual void ChangeUI(GameObject gameObj)
    {
        GameObject panel = null;
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child.name == gameObj.name)
            {
                panel = child.gameObject;
            }
        }
        if (panel == null)
        {
            Debug_our.LogError(name + " has no panel " + gameObj.name);
            return;
        }
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            child.SetActive(child == panel);
        }
        ChangeUIFinish(panel, gameObj);
    }

    /// <summary>
    /// Called once the panel is shown, with the panel and the clicked object.
    /// </summary>
    protected virtual void ChangeUIFinish(GameObject gameObj, GameObject clickItemObj)
    {
    }
}
