// Stand-in for the Bugly crash reporter's BuglyAgent: there is no report server here, so each call only logs what it was asked.
using UnityEngine;

public static class BuglyAgent
{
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
