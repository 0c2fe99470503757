// Stand-in for the YunVa voice chat SDK: there is no voice service here, so no one is signed in and nothing is recorded, uploaded or played; each call answers at once through the callback it is given.
using System;
using UnityEngine;

public static class YunVaVoice
{
    /// <summary>Answers (result, message): not signed in (-1).</summary>
    public static void Login(string userId, string serverId, Action<int, string> onLogin)
    {
        Debug.Log("[YunVa] Login " + userId + " server " + serverId + ": no voice service");
        onLogin(-1, "no voice service");
    }

    public static void Logout()
    {
        Debug.Log("[YunVa] Logout");
    }

    public static void StartRecord()
    {
        Debug.Log("[YunVa] StartRecord: nothing is recorded");
    }

    /// <summary>Answers (result, url of the uploaded voice): nothing recorded (-1, empty url).</summary>
    public static void StopRecord(Action<int, string> onUploaded)
    {
        Debug.Log("[YunVa] StopRecord: nothing recorded");
        onUploaded(-1, string.Empty);
    }

    public static void Play(string url)
    {
        Debug.Log("[YunVa] Play " + url + ": nothing is played");
    }

    public static void StopPlay()
    {
        Debug.Log("[YunVa] StopPlay");
    }
}
