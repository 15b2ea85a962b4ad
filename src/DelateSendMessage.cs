/*
 * Sends a named message to a GameObject after a delay in seconds. It attaches a temporary
 * component that counts down each frame, fires once, and then removes itself.
 */
using UnityEngine;

public class DelateSendMessage : MonoBehaviour
{
    float delateTime = 0;
    string funName;

    public static void Send(GameObject obj, string methordName, float delate)
    {
        DelateSendMessage temp = obj.AddComponent<DelateSendMessage>();
        temp.Send(methordName, delate);
    }

    public void Send(string methordName, float delate)
    {
        delateTime = delate;
        funName = methordName;
    }

    void Update()
    {
        delateTime -= Time.deltaTime;
        if (delateTime < 0.0f)
        {
            DelateSend(funName);
            Destroy(this);
        }
    }

    void DelateSend(string methordName)
    {
        // Uses SendMessage's default options, so a missing receiver method logs an error.
        gameObject.SendMessage(methordName);
    }
}
