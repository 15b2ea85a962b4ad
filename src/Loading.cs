using UnityEngine;

/// <summary>
/// The busy overlay that covers the screen while a request is on its way. It can hide itself
/// after a time limit, and a caller that names itself as owner keeps it up until that same owner
/// (or the time limit) takes it down.
/// </summary>
public class Loading : MonoBehaviour
{
    public static Loading Instance = null;

    /// <summary>
    /// The caller that holds the overlay, or null.
    /// </summary>
    private string owner = null;

    void Awake()
    {
        Instance = this;
    }

    public void isLoading(bool show)
    {
        isLoading(show, 0f, null);
    }

    /// <summary>
    /// seconds above 0 hides the overlay by itself after that time.
    /// </summary>
    public void isLoading(bool show, float seconds)
    {
        isLoading(show, seconds, null);
    }

    public void isLoading(bool show, float seconds, string owner)
    {
        if (show)
        {
            if (owner != null)
            {
                this.owner = owner;
            }
            gameObject.SetActive(true);
            CancelInvoke("TimeOut");
            if (seconds > 0f)
            {
                Invoke("TimeOut", seconds);
            }
        }
        else
        {
            // While an owner holds the overlay only that owner takes it down.
            if (this.owner != null && this.owner != owner)
            {
                return;
            }
            this.owner = null;
            CancelInvoke("TimeOut");
            gameObject.SetActive(false);
        }
    }

    void TimeOut()
    {
        owner = null;
        gameObject.SetActive(false);
    }
}
