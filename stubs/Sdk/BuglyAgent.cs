// Stand-in for the Bugly crash reporter's BuglyAgent: there is no report server here, so each call only logs what it was asked.
using UnityEngine;

public static class BuglyAgent
{
    public delegate void LogCallbackDelegate(string condition, string stackTrace, LogType type);

    private static LogCallbackDelegate s_logCallback;

    /// <summary>Bugly hands the game's log lines to this callback; with no capture here it is only kept.</summary>
    public static void RegisterLogCallback(LogCallbackDelegate handler)
    {
        s_logCallback = handler;
        Debug.Log("[Bugly] RegisterLogCallback");
    }

    public static void ConfigDebugMode(bool enable)
    {
        Debug.Log("[Bugly] ConfigDebugMode " + enable);
    }

    public static void InitWithAppId(string appId)
    {
        Debug.Log("[Bugly] InitWithAppId " + appId);
    }

    public static void EnableExceptionHandler()
    {
        Debug.Log("[Bugly] EnableExceptionHandler");
    }

    public static void ReportException(string name, string message, string stackTrace)
    {
        Debug.Log("[Bugly] ReportException " + name + " | " + message + " | " + stackTrace);
    }
}
