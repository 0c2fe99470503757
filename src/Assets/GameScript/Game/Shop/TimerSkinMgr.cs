/*
 * Keeps one lazily created map from skin ID to the server timestamp at which that skin's timer
 * began. Add and Update both overwrite an existing entry. Del and CleanData drop entries.
 * GetStartTime reads 0 for an ID it does not hold.
 */
using System.Collections.Generic;

/// <summary>
/// 限时皮肤: 记录每个限时皮肤开始计时的时间 (服务器时间戳, 秒)
/// </summary>
public class TimerSkinMgr
{
    private static TimerSkinMgr m_instance;

    private Dictionary<int, uint> m_dicStartTime = new Dictionary<int, uint>();

    public static TimerSkinMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new TimerSkinMgr();
        }
        return m_instance;
    }

    public void AddTimerSkin(int nSkinID, uint uCreateTime)
    {
        m_dicStartTime[nSkinID] = uCreateTime;
    }

    public void UpdateTimerSkin(int nSkinID, uint uCreateTime)
    {
        m_dicStartTime[nSkinID] = uCreateTime;
    }

    public void DelSkin(int nSkinID)
    {
        m_dicStartTime.Remove(nSkinID);
    }

    /// <summary>
    /// 开始计时的时间, 还没有开始计时的返回 0
    /// </summary>
    public uint GetStartTime(int nSkinID)
    {
        uint uTime = 0;
        // On a miss, TryGetValue sets uTime to 0, which gives the documented return.
        m_dicStartTime.TryGetValue(nSkinID, out uTime);
        return uTime;
    }

    public void CleanData()
    {
        m_dicStartTime.Clear();
    }
}
