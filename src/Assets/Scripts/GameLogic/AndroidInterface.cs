/*
 * Each call builds a new AndroidJavaClass for the Unity player class and calls a static Java
 * method by name; off Android, the clipboard copy does nothing.
 */
using UnityEngine;

/// <summary>
/// 安卓平台接口: 在安卓上调到 Java 侧 (UnityPlayer 的静态方法); 其他平台用本机的值
/// </summary>
public class AndroidInterface
{
    private const string JAVA_CLASS = "com.unity3d.player.UnityPlayer";

    public static void CopyToClipboard(string strText)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            new AndroidJavaClass(JAVA_CLASS).CallStatic("CopyToClipboard", strText);
        }
    }

    public static string GetMacAddr()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return new AndroidJavaClass(JAVA_CLASS).CallStatic<string>("GetMacAddr");
        }
        // Off Android this is Unity's device identifier, not a network address.
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string GetVersionName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return new AndroidJavaClass(JAVA_CLASS).CallStatic<string>("GetVersionName");
        }
        // Off Android the version name is empty.
        return string.Empty;
    }
}
