/*
 * Static wrappers that pass error and warning messages straight to Unity's Debug log.
 */
using UnityEngine;

// 项目日志: 转给 UnityEngine.Debug
public static class Debugger
{
    public static void LogError(string strMsg)
    {
        Debug.LogError(strMsg);
    }

    public static void LogWarning(string strMsg)
    {
        Debug.LogWarning(strMsg);
    }
}
