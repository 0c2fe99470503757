// Stand-in for the self-run channel's pay SDK (the Java side that SelfCommonUser calls): there is no store here, so a pay call charges nothing and answers unpaid through the callback it is given.
using System;
using UnityEngine;

public static class SelfPaySdk
{
    /// <summary>Answers (paid, order id, receipt): never paid here.</summary>
    public static void Pay(string payInfo, Action<bool, string, string> onResult)
    {
        Debug.Log("[SelfPaySdk] Pay " + payInfo + ": unpaid");
        onResult(false, string.Empty, string.Empty);
    }
}
