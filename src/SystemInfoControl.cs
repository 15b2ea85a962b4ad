using UnityEngine;

/// <summary>
/// The short message shown over the screen (a failure, a missing level, a server notice). It
/// stays for a few seconds and then hides; a new message replaces the one showing.
/// </summary>
public class SystemInfoControl : MonoBehaviour
{
    public static SystemInfoControl Instance = null;

    /// <summary>
    /// Seconds a message stays.
    /// </summary>
    private const float ShowTime = 2f;

    public UILabel label;

    /// <summary>
    /// Where messages show unless a caller places one elsewhere.
    /// </summary>
    private Vector3 defaultPosition;

    void Awake()
    {
        Instance = this;
        defaultPosition = transform.localPosition;
        label.gameObject.SetActive(false);
    }

    public void ShowInfo(string info)
    {
        ShowInfo(info, defaultPosition);
    }

    /// <summary>
    /// position places the message in front of a popup that sits nearer than the usual layer.
    /// </summary>
    public void ShowInfo(string info, Vector3 position)
    {
        Debug_our.Log("system info: " + info);
        // A fight hides every layer under UI but its own, this one among them.
        gameObject.SetActive(true);
        transform.localPosition = position;
        label.text = info;
        label.gameObject.SetActive(true);
        CancelInvoke("HideInfo");
        Invoke("HideInfo", ShowTime);
    }

    /// <summary>
    /// A server or table message: its last composed text is shown.
    /// </summary>
    public void ShowInfo(LanguageData info)
    {
        ShowInfo(info.contLast);
    }

    void HideInfo()
    {
        label.gameObject.SetActive(false);
        transform.localPosition = defaultPosition;
    }
}
