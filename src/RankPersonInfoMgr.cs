/*
 * Holds the profile of a player viewed from a leaderboard: name, account ID and currencies in an
 * ATTR record, the player ID, and lists of game info, logs, photos and horno entries that callers
 * assign. The properties read and write the ATTR fields or the backing fields directly. Setting
 * PlayerID also passes the ID into the CharmDataComponent, so charm data follows the viewed
 * player. Clear resets only that component and leaves every other field as it is. The instance
 * registers itself in Awake, and Instance() returns null before that.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankPersonInfoMgr : MonoBehaviour
{

    private static RankPersonInfoMgr m_instance;

    /// <summary>
    /// Public and created up front, so the properties below never meet a null record unless a
    /// caller replaces it with null.
    /// </summary>
    public ATTR m_attr = new ATTR();

    private UInt64 m_playerID;

    private List<GameInfoData> m_listData;

    private List<LogResult> m_listLog;

    /// <summary>
    /// Only the picture list starts empty. The game info, log and horno lists start null until
    /// assigned, so their getters can return null.
    /// </summary>
    private List<PhotoInfo> m_listPicture = new List<PhotoInfo>();

    private List<HornoData> m_listHorno;

    private CharmDataComponent m_charmDataComponent = new CharmDataComponent();

    public static RankPersonInfoMgr Instance()
    {
        return m_instance;
    }


    private void Awake()
    {
        m_instance = this;
    }

    public string Name
    {
        get
        {
            return m_attr.strName;
        }
        set
        {
            m_attr.strName = value;
        }
    }

    public string AccountID
    {
        get
        {
            return m_attr.strID;
        }
        set
        {
            m_attr.strID = value;
        }
    }

    public UInt64 PlayerID
    {
        get
        {
            return m_playerID;
        }
        set
        {
            m_playerID = value;
            // The component is created at construction, so this check fails only if the field was
            // set to null.
            if (m_charmDataComponent != null)
            {
                m_charmDataComponent.PlayerID = m_playerID;
            }
        }
    }

    public int Money
    {
        get
        {
            return m_attr.nMoney;
        }
        set
        {
            m_attr.nMoney = value;
        }
    }

    public int Gold
    {
        get
        {
            return m_attr.nGold;
        }
        set
        {
            m_attr.nGold = value;
        }
    }

    public int Token
    {
        get
        {
            // Reads and writes the ATTR field nTokey.
            return m_attr.nTokey;
        }
        set
        {
            m_attr.nTokey = value;
        }
    }
    public List<PhotoInfo> ListPicture
    {
        get
        {
            return m_listPicture;
        }
        set
        {
            m_listPicture = value;
        }
    }

    public List<GameInfoData> ListGameInfo
    {
        get
        {
            return m_listData;
        }

        set
        {
            m_listData = value;
        }
    }

    public List<LogResult> ListGameLog
    {
        get
        {
            return m_listLog;
        }

        set
        {
            m_listLog = value;
        }
    }

    public List<HornoData> ListGameHorno
    {
        get
        {
           return m_listHorno;
        }

        set
        {
            m_listHorno = value;
        }
    }

    public CharmDataComponent GetCharmDataComponent()
    {
        return m_charmDataComponent;
    }

    /// <summary>
    /// The attributes, player ID and lists keep their values after this call.
    /// </summary>
    public void Clear()
    {
        GetCharmDataComponent().Clear();
    }
}
