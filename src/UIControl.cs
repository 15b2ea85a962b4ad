using UnityEngine;

/// <summary>
/// Base of the newer screens. GUIManage sends InitData, or InitAndData when it opens the screen
/// with data; the data methods fetch or take the data and the UI methods draw it. isEnable is
/// true while the screen is enabled, so messages meant for it can be dropped while it is hidden;
/// isEnableUpdate is the screen's own mark that it must reload when it is shown again.
/// </summary>
public abstract class UIControl : MonoBehaviour
{
    public bool isEnable = false;

    protected bool isEnableUpdate = false;

    protected void OnEnable()
    {
        isEnable = true;
    }

    protected void OnDisable()
    {
        isEnable = false;
    }

    protected abstract void InitData();

    protected abstract void InitAndData(object data);

    public abstract void UpdateData();

    public abstract void UpdateAndData(params object[] data);

    protected abstract void InitUI();

    protected abstract void InitAndDataUI(params object[] data);

    public abstract void UpdateUI();

    public abstract void UpdateAndDataUI(params object[] data);

    /// <summary>
    /// Shows a message that belongs to this screen.
    /// </summary>
    public abstract void SystemShowInfo(string data);

    public abstract void Close();

    /// <summary>
    /// Goes back to the screen this one was opened from.
    /// </summary>
    public abstract void Return();
}
