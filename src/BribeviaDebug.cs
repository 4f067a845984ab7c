using UnityEngine;

/// <summary>
/// Log lines of the ads code, passed on to Debug.
/// </summary>
public static class BribeviaDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void LogError(string message)
    {
        Debug.LogError(message);
    }
}
