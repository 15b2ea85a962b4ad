using UnityEngine;

/// <summary>
/// Trace output of the game's services and screens.
/// </summary>
public class DebugForGame
{
    public static void Log(object message)
    {
        Debug.Log(message);
    }
}
