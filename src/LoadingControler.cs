using UnityEngine;

/// <summary>
/// The full-screen loading page shown while the game starts (version check, resources, tables):
/// a progress bar and the step being done.
/// </summary>
public class LoadingControler : MonoBehaviour
{
    private static LoadingControler self = null;

    public UISlider progressBar;
    public UILabel content;

    public static LoadingControler getSelf()
    {
        return self;
    }

    void Awake()
    {
        self = this;
    }

    public void showSelf(bool show)
    {
        gameObject.SetActive(show);
    }

    /// <summary>
    /// progress runs from 0 to 1.
    /// </summary>
    public void showContent(float progress, string text)
    {
        progressBar.sliderValue = progress;
        content.text = text;
        Debug_our.Log("loading " + Mathf.RoundToInt(progress * 100) + "% " + text);
    }
}
