using UnityEngine;

/// <summary>
/// 魅力榜 - 上周榜: 打开时向服务器请求上周魅力榜
/// </summary>
public class CharmLastWeek : MonoBehaviour
{
    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);
        if (bEnable)
        {
            ServerMsgMgr.Instance().SendGetLastCharmRank();
        }
    }
}
