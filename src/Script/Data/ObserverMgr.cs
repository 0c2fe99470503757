/*
 * Lazy singleton holding spectator state. Setting the observer count notifies the
 * m_eventObserversChange subscriber. Setting InObserver swaps GamePanel and ObserverPanel, but
 * only while the game state is eGameState_Game. When the observed player dies, ObserverdDie stores
 * that id as a temporary value. ObserverRelive clears it and points the camera back at
 * ObServerdID.
 */
using UnityEngine;
public class ObserverMgr
{
    private static ObserverMgr m_instance = null;
    public EventObserversChange m_eventObserversChange = null;

    // 定义观察成员总数
    private uint m_nTotalObservers;
    // 观察的对象
    private ulong m_uObserverdID;
    // 缓存被观察者ID
    private ulong m_uTempID;
    private bool m_bInObserver = false;

    public static ObserverMgr Instance()
    {
        if(m_instance == null)
        {
            m_instance = new ObserverMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    public uint ObserversNum
    {
        // Subscribers are notified on every set, even when the count is unchanged.
        set
        {
            m_nTotalObservers = value;
            if(m_eventObserversChange != null)
            {
                m_eventObserversChange(m_nTotalObservers);
            }
        }
        get { return m_nTotalObservers; }
    }

    public ulong ObServerdID
    {
        get { return m_uObserverdID; }
        set { m_uObserverdID = value; }
    }

    public ulong TempObserverID
    {
        get { return m_uTempID; }
        set { m_uTempID = value; }
    }

    public bool InObserver
    {
        set 
        {
            m_bInObserver = value;
            // Outside the in-game state the flag is stored but neither panel is touched.
            if (GameStateMgr.Instance().CurrentGameState == eGameState.eGameState_Game)
            {
                GamePanel.Instance().SetEnable(!m_bInObserver);
                ObserverPanel.Instance().SetEnable(m_bInObserver);
            }
        }
        get { return m_bInObserver; }
    }

    private void Awake()
    {
    }

    /// <summary>
    /// Resets both player ids only; the observer count and InObserver keep their values.
    /// </summary>
    public void Init()
    {
        m_uObserverdID = 0;
        m_uTempID = 0;
    }

    public void ObserverdDie(ulong uPlayerID)
    {
        TempObserverID = uPlayerID;
    }

    public void ObserverRelive()
    {
        TempObserverID = 0;
        CameraMgr.Instance().SetTrackMainPlayer(true,ObServerdID);

    }

    public delegate void EventObserversChange(uint nNum);
}
