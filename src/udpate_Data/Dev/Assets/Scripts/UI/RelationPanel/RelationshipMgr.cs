/*
 * Keeps relation counts and a role list per relation type. A caller asks through
 * RequestNewRelationsState, which queues its callback under the type and sends a page request;
 * when the server reply is passed to SetRelations, the list is updated and every queued callback
 * for that type is called once and removed. UpdateRelations and DelAttention change stored lists
 * without calling anyone.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 关系管理: 关注与粉丝的人数和列表; 列表向服务器要, 到了交给要它的回调
/// </summary>
public class RelationshipMgr
{
    private const uint RequestNum = 100;        // 一次要多少条

    private static RelationshipMgr m_instance = null;

    public int RelationFollow = 0;      // 关注数
    public int RelationFocused = 0;     // 粉丝数
    public bool HasNewFans = false;     // 有新粉丝

    private Dictionary<RelationType, List<RelationInfo>> m_dicRelations = new Dictionary<RelationType, List<RelationInfo>>();
    /// <summary>
    /// Callbacks waiting for the next list of each type; several requests before one reply all
    /// receive that reply.
    /// </summary>
    private Dictionary<RelationType, List<Action<List<RelationInfo>>>> m_dicRequest = new Dictionary<RelationType, List<Action<List<RelationInfo>>>>();

    public static RelationshipMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new RelationshipMgr();
        }
        return m_instance;
    }

    public void ResetData()
    {
        RelationFollow = 0;
        RelationFocused = 0;
        HasNewFans = false;
        m_dicRelations.Clear();
        // Pending callbacks are dropped too and will not be called.
        m_dicRequest.Clear();
    }

    // 向服务器要一种关系的列表 (从第 nStart 条起), 到了交给 funcCallBack
    public void RequestNewRelationsState(bool bForceUpdate, RelationType eType, RelationOrderType eOrder, int nStart, Action<List<RelationInfo>> funcCallBack)
    {
        if (funcCallBack != null)
        {
            if (!m_dicRequest.ContainsKey(eType))
            {
                m_dicRequest.Add(eType, new List<Action<List<RelationInfo>>>());
            }
            m_dicRequest[eType].Add(funcCallBack);
        }

        UInt16 uForce = (UInt16)(bForceUpdate ? 1 : 0);
        // Any type other than Follow requests the fans list.
        if (eType == RelationType.RelationType_Follow)
        {
            ServerMsgMgr.Instance().RequestAttentionList((uint)nStart, RequestNum, uForce);
        }
        else
        {
            ServerMsgMgr.Instance().RequestFansList((uint)nStart, RequestNum, uForce);
        }
    }

    // 服务器给的列表: 从第一条起的换掉原有的, 否则接在后面
    public void SetRelations(RelationType eType, List<RelationInfo> listInfos, uint uStartID, uint uNum)
    {
        List<RelationInfo> list = GetList(eType);
        if (uStartID <= 1)
        {
            list.Clear();
        }
        for (int i = 0; i < listInfos.Count; i++)
        {
            ulong lRoleID = listInfos[i].m_lRoleID;
            // A role already in the list moves to the end instead of appearing twice: [A,B] plus a
            // later page [A,C] gives [B,A,C].
            list.RemoveAll(r => r.m_lRoleID == lRoleID);
            list.Add(listInfos[i]);
        }

        List<Action<List<RelationInfo>>> listCall;
        if (m_dicRequest.TryGetValue(eType, out listCall))
        {
            // Removed before calling, so a callback that requests again queues for the next reply
            // rather than this one.
            m_dicRequest.Remove(eType);
            for (int i = 0; i < listCall.Count; i++)
            {
                // Each callback gets its own copy, so changes it makes do not touch the stored
                // list.
                listCall[i](new List<RelationInfo>(list));
            }
        }
    }

    // 列表里几个人的信息变了 (没有的加上)
    public void UpdateRelations(RelationType eType, List<RelationInfo> listInfos)
    {
        List<RelationInfo> list = GetList(eType);
        for (int i = 0; i < listInfos.Count; i++)
        {
            ulong lRoleID = listInfos[i].m_lRoleID;
            int nIndex = list.FindIndex(r => r.m_lRoleID == lRoleID);
            if (nIndex >= 0)
            {
                // Known roles are replaced in place, keeping their position.
                list[nIndex] = listInfos[i];
            }
            else
            {
                list.Add(listInfos[i]);
            }
        }
    }

    // 取消了关注
    public void DelAttention(ulong lRoleID)
    {
        // The follow count drops only if an entry was removed, and never below 0.
        if (GetList(RelationType.RelationType_Follow).RemoveAll(r => r.m_lRoleID == lRoleID) > 0 && RelationFollow > 0)
        {
            RelationFollow--;
        }
    }

    private List<RelationInfo> GetList(RelationType eType)
    {
        List<RelationInfo> list;
        if (!m_dicRelations.TryGetValue(eType, out list))
        {
            list = new List<RelationInfo>();
            m_dicRelations.Add(eType, list);
        }
        return list;
    }
}
