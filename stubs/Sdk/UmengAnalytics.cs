// Stand-in for the Umeng game analytics SDK: there is no analytics service here, so each call logs what it would report.
using UnityEngine;

public static class UmengAnalytics
{
    public static void Start(string channelId)
    {
        Debug.Log("[Umeng] Start channel " + channelId);
    }

    public static void ProfileSignIn(string userId)
    {
        Debug.Log("[Umeng] ProfileSignIn " + userId);
    }

    public static void ProfileSignOff()
    {
        Debug.Log("[Umeng] ProfileSignOff");
    }

    public static void Pay(double cash, int source, double coin)
    {
        Debug.Log("[Umeng] Pay cash " + cash + " source " + source + " coin " + coin);
    }

    public static void Buy(string item, int amount, double price)
    {
        Debug.Log("[Umeng] Buy " + item + " x" + amount + " price " + price);
    }

    public static void Bonus(double coin, int source)
    {
        Debug.Log("[Umeng] Bonus coin " + coin + " source " + source);
    }

    public static void StartLevel(string level)
    {
        Debug.Log("[Umeng] StartLevel " + level);
    }

    public static void FinishLevel(string level)
    {
        Debug.Log("[Umeng] FinishLevel " + level);
    }

    public static void FailLevel(string level)
    {
        Debug.Log("[Umeng] FailLevel " + level);
    }
}
