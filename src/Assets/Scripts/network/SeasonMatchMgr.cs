/// <summary>
/// 赛季结算: 在战局中收到的赛季结算先保存, 回到大厅 (结算流程走完或登录进大厅) 时再显示
/// </summary>
public class SeasonMatchMgr
{
    private static SeasonMatchMgr m_instance;

    // 可以在大厅显示赛季结算 (结算流程进行时为 false)
    public bool isLoginOpen = true;

    private SeasonMatchData m_data;

    public static SeasonMatchMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new SeasonMatchMgr();
        }
        return m_instance;
    }

    /// <summary>
    /// 保存赛季结算; 在大厅时收到的已经直接显示, 不再保存
    /// </summary>
    public void SaveData(SeasonMatchData data)
    {
        if (GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Hall)
        {
            return;
        }
        m_data = data;
    }

    /// <summary>
    /// 显示保存的赛季结算 (只显示一次, 界面关闭时结算流程继续);
    /// 结算流程中没有赛季结算可显示时, 流程直接继续
    /// </summary>
    public void RefreshSeasonData()
    {
        if (m_data == null)
        {
            if (!isLoginOpen)
            {
                ProceduresSettlementMgr.Instance().GoNext();
            }
            return;
        }
        SeasonMatchData data = m_data;
        m_data = null;
        SeasonSettlementPanel.Instance().Refresh(data);
    }
}
