/*
 * Scene-object singleton holding one tagged trigger object per surprise ID as its children.
 * CreateSurprise returns null for an ID already present, and removal destroys the object rather
 * than pooling it.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 房间里的惊喜包
/// </summary>
public class SurpriseMgr : MonoBehaviour
{
    private static SurpriseMgr m_instance = null;
    private Dictionary<ushort, Surprise> m_dicSurprise = new Dictionary<ushort, Surprise>();

    public static SurpriseMgr Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;
    }

    public Surprise CreateSurprise(ushort nID)
    {
        if (m_dicSurprise.ContainsKey(nID))
            return null;

        GameObject gameObj = new GameObject();
        gameObj.tag = GameDefine.TAG_SURPRISE;
        gameObj.AddComponent<CapsuleCollider>().isTrigger = true;
        gameObj.transform.SetParent(this.transform);
        Surprise surprise = gameObj.AddComponent<Surprise>();
        surprise.BallID = nID;
        m_dicSurprise.Add(nID, surprise);
        return surprise;
    }

    public Surprise GetSurprise(ushort nID)
    {
        Surprise surprise = null;
        m_dicSurprise.TryGetValue(nID, out surprise);
        return surprise;
    }

    /// <summary>
    /// 惊喜包被吃掉
    /// </summary>
    public void DestroySpore(ushort nID)
    {
        // Removes the surprise with this ID; unknown IDs are ignored.
        if (m_dicSurprise.ContainsKey(nID))
        {
            Destroy(m_dicSurprise[nID].gameObject);
            m_dicSurprise.Remove(nID);
        }
    }

    public void ClearAll()
    {
        // Destroy is deferred to frame end, so the objects vanish after this call returns while
        // the dictionary is cleared at once.
        foreach (KeyValuePair<ushort, Surprise> kv in m_dicSurprise)
        {
            Destroy(kv.Value.gameObject);
        }
        m_dicSurprise.Clear();
    }
}
