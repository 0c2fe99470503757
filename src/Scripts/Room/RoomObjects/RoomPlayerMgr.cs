/*
 * Owns the room's player objects by id and tracks which one is the local player. CreateRoomPlayer
 * builds a GameObject with a RealMainPlayer for the local id, or a plain RoomPlayer otherwise.
 * DeleteRoomPlayer tears one down. Both fire the matching delegate with the id.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 房间玩家管理: 一局里的玩家按 ID 创建、查找、删除; 自己是主玩家
/// </summary>
public class RoomPlayerMgr
{
    private static RoomPlayerMgr m_instance = null;
    private Dictionary<ulong, RoomPlayer> m_dicPlayers = new Dictionary<ulong, RoomPlayer>();
    private MainRoomPlayer m_mainPlayer = null;

    public delegate void EventPlayerOperate(ulong uPlayerID);
    public EventPlayerOperate m_eventPlayerCreate;
    public EventPlayerOperate m_eventPlayerDestroy;

    public static RoomPlayerMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new RoomPlayerMgr();
        }
        return m_instance;
    }

    // 自己的玩家会发送移动与操作 (RealMainPlayer), 别人只显示
    public RoomPlayer CreateRoomPlayer(ulong uPlayerID)
    {
        // Removing any player with this id first keeps Dictionary.Add from throwing, and it
        // destroys the old object.
        DeleteRoomPlayer(uPlayerID);

        GameObject go = new GameObject("RoomPlayer" + uPlayerID);
        RoomPlayer player;
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            m_mainPlayer = go.AddComponent<RealMainPlayer>();
            player = m_mainPlayer;
        }
        else
        {
            player = go.AddComponent<RoomPlayer>();
        }
        player.PlayerID = uPlayerID;
        m_dicPlayers.Add(uPlayerID, player);

        if (m_eventPlayerCreate != null)
        {
            m_eventPlayerCreate(uPlayerID);
        }
        return player;
    }

    public RoomPlayer GetRoomPlayer(ulong uPlayerID)
    {
        RoomPlayer player;
        m_dicPlayers.TryGetValue(uPlayerID, out player);
        return player;
    }

    public MainRoomPlayer GetMainRoomPlayer()
    {
        return m_mainPlayer;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<ulong, RoomPlayer> GetAllRoomPlayer()
    {
        return m_dicPlayers;
    }

    // 玩家离开: 连同他的球一起删掉
    public void DeleteRoomPlayer(ulong uPlayerID)
    {
        RoomPlayer player;
        if (!m_dicPlayers.TryGetValue(uPlayerID, out player))
        {
            return;
        }

        m_dicPlayers.Remove(uPlayerID);
        if (player == m_mainPlayer)
        {
            m_mainPlayer = null;
        }

        // The destroy delegate runs after the player leaves the dictionary but before its balls
        // are cleared and its GameObject is destroyed.
        if (m_eventPlayerDestroy != null)
        {
            m_eventPlayerDestroy(uPlayerID);
        }

        player.ClearBall();
        Object.Destroy(player.gameObject);
    }

    public void ClearAllPlayer()
    {
        // The keys are copied because DeleteRoomPlayer removes entries from the dictionary, which
        // would break a foreach over it.
        List<ulong> listIDs = new List<ulong>(m_dicPlayers.Keys);
        for (int i = 0; i < listIDs.Count; i++)
        {
            DeleteRoomPlayer(listIDs[i]);
        }
    }
}
