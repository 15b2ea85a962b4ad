/*
 * Blocks input by enabling the BoxCollider on this object, reached through a static instance set
 * by the first object to wake.
 */
using UnityEngine;

public class ScreenlockControler : MonoBehaviour
{
    public static ScreenlockControler Instance = null;

    private BoxCollider box;

    // Use this for initialization
    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        // Lock and unlock do nothing if no BoxCollider is found.
        if (box == null)
        {
            box = GetComponent<BoxCollider>();
        }
    }

    public void LockTheScreen()
    {
        if (box != null)
        {
            box.enabled = true;
        }
    }

    public void UnlockTheScreen()
    {
        if (box != null)
        {
            box.enabled = false;
        }
    }

}
