using UnityEngine;

/// <summary>
/// The game's own log wrapper. Every call passes one value of any type, which is written to the
/// engine's log as text; LogError goes to the error log.
/// </summary>
public class Debug_our
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }

    public static void LogError(object message)
    {
        Debug.LogError(message);
    }
}
