using UnityEngine;

/// <summary>
/// Put on a confirm button beside its UIButtonMessage: after the first click the button sends
/// nothing more, so a double click cannot send a request twice.
/// </summary>
public class UIButtonLock : MonoBehaviour
{
    void OnClick()
    {
        UIButtonMessage message = GetComponent<UIButtonMessage>();
        if (message != null)
        {
            message.enabled = false;
        }
    }
}
