/*
 * Shows and hides a group of menu buttons that slide with TweenPosition. Closing waits until the
 * longest tween has had time to play back before hiding the group. OnDisable and OnEnable remember
 * whether the group was hidden, so it comes back hidden. While the menu is open, a badge sprite on
 * ButtonClose reflects pending counts from MainUICtroler.
 */
using UnityEngine;

/// <summary>
/// 绑定在主UI界面的脚本
/// </summary>
/// 
public class MenuComponent : MonoBehaviour {
    public bool isOpen = false;

    public Transform menuGroup = null;

    /// <summary>
    /// The longest TweenPosition duration among the group's children, used as the delay before
    /// CloseMenu hides the group.
    /// </summary>
    private float durationTime = 0;

    public static MenuComponent instance;
    private bool disable = false;
    private bool menudisable = false;

    // Use this for initialization
    void Start()
    {
        instance = this;
        InitMenu();
    }

    void OnEnable()
    {
        Debug_our.LogError("MenuComponent OnDisable :" + disable + "menudisable" + menudisable);
        // Only a group that was hidden when this object was disabled is forced hidden again;
        // menudisable is false here, so SetActive receives false.
        if (disable && !menudisable)
        {
            menuGroup.gameObject.SetActive(menudisable);
        }
        disable = false;
    }
    void OnDisable()
    {
        disable = true;
        menudisable = menuGroup.gameObject.activeSelf;
        Debug_our.LogError("MenuComponent OnDisable :" + disable + "menudisable" + menudisable);
    }
    public static MenuComponent getSelf()
    {
        return instance;
    }
    private void InitMenu()
    {
        int menuCount = menuGroup.childCount;
        for (int i = 0; i < menuCount;i++ )
        {
            TweenPosition tp = menuGroup.GetChild(i).GetComponent<TweenPosition>();
            // Every child must carry a TweenPosition. For example, durations 0.3, 0.5 and 0.4 give
            // 0.5.
            if (durationTime < tp.duration)
            {
                durationTime = tp.duration;
            }
        }
        menuGroup.gameObject.SetActive(isOpen);
    }

    /// <summary>
    /// 打开动态菜单.
    /// </summary>
    public void Open()
    {
        bool isActive = menuGroup.gameObject.activeSelf;
        // If a CloseMenu call is still pending, the group is shown without toggling the tweens
        // again.
        bool isHaveClose = IsInvoking("CloseMenu");
        if (isActive) return;
        CancelInvoke("CloseMenu");
        isActive = !isActive;
        menuGroup.gameObject.SetActive(isActive);
        if (isActive && !isHaveClose)
        {
            TPControl();
        }
    }

    /// <summary>
    /// UI运行中控制显示隐藏.
    /// </summary>
    private void OpenOrClose()
    {
        bool isActive = menuGroup.gameObject.activeSelf;
        bool isHaveClose = IsInvoking("CloseMenu");
        if (isActive)
        {
            if (!isHaveClose)
            {
                // Closing plays the tweens back now and hides the group after durationTime, once
                // the slide has finished.
                Invoke("CloseMenu", durationTime);
            }
            else
            {
                // A second press during the close delay cancels the close and keeps the group
                // shown. The tweens are toggled back below because isHaveClose is cleared.
                CancelInvoke("CloseMenu");
                isActive = true;
                isHaveClose = false;
                menuGroup.gameObject.SetActive(isActive);
            }
            bool haveB = false;
            if (MainUICtroler.instance.JiaoBIaoData != null)
            {

                for (int i = 0; i < MainUICtroler.instance.JiaoBIaoData.Count; i++)
                {
                    // Ids 1001, 1002, 1003 and 5001 with a positive Numbers value, or a true
                    // PackageJiaoBiao, turn the badge on.
                    switch (MainUICtroler.instance.JiaoBIaoData[i].id)
                    {
                        case 1001:
                        case 1002:
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                haveB = true;
                            }
                            break;
                        case 1003:
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                haveB = true;
                            }
                            break;
                        case 5001:
                            if (MainUICtroler.instance.JiaoBIaoData[i].Numbers > 0)
                            {
                                haveB = true;
                            }
                            break;
                    }
                }
            }
            if (MainUICtroler.instance.PackageJiaoBiao())
            {
                haveB = true;
            }
            if (haveB)
            {
                transform.Find("ButtonClose/Sprite").gameObject.SetActive(true);
            }
            else
            {
                transform.Find("ButtonClose/Sprite").gameObject.SetActive(false);
            }
        }
        else
        {
            CancelInvoke("CloseMenu");
            isActive = !isActive;
            // Opening from the hidden state clears the badge.
            menuGroup.gameObject.SetActive(isActive);

            transform.Find("ButtonClose/Sprite").gameObject.SetActive(false);
        }
        if (isActive && !isHaveClose)
        {
            TPControl();
        }
    }

    public void checkTheBug()
    {

        // Acts only when the group is hidden, and then opens it through OpenOrClose.
        if (!menuGroup.gameObject.activeSelf)
        {
            OpenOrClose();
        }
    }
    /// <summary>
    /// 关闭菜单.
    /// </summary>
    private void CloseMenu()
    {
        menuGroup.gameObject.SetActive(false);
    }

    private void TPControl()
    {
        int menuCount = menuGroup.childCount;
        for (int i = 0; i < menuCount; i++)
        {
            TweenPosition tp = menuGroup.GetChild(i).GetComponent<TweenPosition>();
            // Toggle flips the tween's direction and Reset restarts it, so each call plays the
            // slide the other way.
            tp.Toggle();
            tp.Reset();
        }
    }
}
