/*
 * A lazily created singleton that passes the server's list of settings straight to the settings
 * panel without storing it.
 */
using System.Collections.Generic;

/// <summary>
/// 服务器保存的设置项 (组队邀请等): 收到后交给设置界面
/// </summary>
public class SetUpMgr
{
    private static SetUpMgr m_instance;

    public static SetUpMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SetUpMgr();
            }
            return m_instance;
        }
    }

    public void GetData(List<SetUpData> list)
    {
        SetUpPanel.Instance().SetConfigData(list);
    }
}
