using LuaFramework;

/// <summary>
/// The game server socket's state, as the panels ask for it: OnLineState follows NetworkManager's connection.
/// </summary>
public class NetManager
{
    public delegate void EventNetOperaete(bool bOK);

    private static NetManager m_instance;

    public static NetManager Instance()
    {
        if (m_instance == null)
        {
            m_instance = new NetManager();
        }
        return m_instance;
    }

    public GameDefine.eNetState OnLineState
    {
        get { return NetworkManager.Instance().IsConnected ? GameDefine.eNetState.eNetState_On : GameDefine.eNetState.eNetState_NoStart; }
    }
}
