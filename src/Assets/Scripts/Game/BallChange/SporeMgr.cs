/*
 * Tracks live spores by ushort ID and recycles deactivated spore objects in queues keyed by image
 * resource path. CreateSpore picks the path from the owner's skin, reuses a pooled object for that
 * path or builds a new one under this transform, then registers it. DestroySpore and ClearAll
 * deactivate spores and queue them by their StrImageRes. Instance() returns null until Awake has
 * run.
 */
using UnityEngine;
using System.Collections.Generic;

public class SporeMgr : MonoBehaviour {

    private static SporeMgr m_instance = null;
    private Dictionary<ushort, Spore> m_dicSpores = new Dictionary<ushort, Spore>();
    /// <summary>
    /// Pooling per image path means a reused spore can come from the same queue as its image path.
    /// </summary>
    private Dictionary<string, Queue<Spore>> m_dicPool = new Dictionary<string, Queue<Spore>>();
    public SporeMgr()
    {
        
    }

    public static SporeMgr Instance()
    {
        return m_instance;
    }
    private void Awake()
    {
        m_instance = this;
    }

    public Spore CreateSpore(ushort nID, ulong nPlayerID)
    {
        // A duplicate ID yields null and leaves the pool and registry unchanged.
        if (m_dicSpores.ContainsKey(nID))
            return null;
        Spore spore = null;
        string resPath = "spore";
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(nPlayerID);
        if (player != null)
        {
            Protoskin skin = player.Spore;
            if (skin != null)
            {
                // Only a skin of type 2 replaces the default "spore" path; a missing player, a
                // null skin or any other type keeps the default.
                if(skin.type == 2)
                {
                    resPath = skin.prefab;
                }
            }
        }
        if (m_dicPool.ContainsKey(resPath) && m_dicPool[resPath].Count > 0)
        {
            // Pooled spores were deactivated on recovery, so they are reactivated, re-tagged and
            // re-initialised here.
            spore = m_dicPool[resPath].Dequeue();
            spore.gameObject.SetActive(true);
            spore.gameObject.tag = GameDefine.TAG_SPORE;
            spore.Init();
        }
        else
        {
            GameObject gameObj = new GameObject();
            gameObj.tag = GameDefine.TAG_SPORE;
            gameObj.transform.SetParent(this.transform);
            spore = gameObj.AddComponent<Spore>();
        }
        spore.BallID = nID;
        spore.OwnerID = nPlayerID;
        spore.SetImage(resPath);
        m_dicSpores.Add(spore.BallID, spore);
        return spore;
    }

    /// <summary>
    /// 通知销毁孢子
    /// </summary>
    /// <param name="nID">孢子ID</param>
    public void DestroySpore(ushort nID)
    {
        if (m_dicSpores.ContainsKey(nID))
        {
            RecoverySpore(m_dicSpores[nID]);
            m_dicSpores.Remove(nID);
        }
    }

    /// <summary>
    /// 孢子回收
    /// </summary>
    private void RecoverySpore(Spore s)
    {
        s.DisablePhysics();
        s.gameObject.SetActive(false);
        // The queue for a path is created on first recovery of a spore with that StrImageRes.
        if (!m_dicPool.ContainsKey(s.StrImageRes))
            m_dicPool.Add(s.StrImageRes, new Queue<Spore>());
        m_dicPool[s.StrImageRes].Enqueue(s);
    }

    /// <summary>
    /// 清除所有孢子
    /// </summary>
    public void ClearAll()
    {
        using (var e = m_dicSpores.GetEnumerator())
        {
            while (e.MoveNext())
            {
                RecoverySpore(e.Current.Value);
            }
        }
        // The registry is cleared only after enumeration, since removing entries while enumerating
        // the dictionary would throw.
        m_dicSpores.Clear();
    }
}
