/*
 * Scene-object singleton that creates one tagged trigger object per needle-ball ID as its child
 * and destroys it on removal, with no pooling. IDs are unique: CreateSkinNeedling returns null for
 * an ID it already holds.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 房间里的刺球 (插针)
/// </summary>
public class SkinNeedlingMgr : MonoBehaviour
{
    private static SkinNeedlingMgr m_instance = null;
    private Dictionary<ushort, SkinNeedling> m_dicSkinNeedling = new Dictionary<ushort, SkinNeedling>();

    public static SkinNeedlingMgr Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;
    }

    public SkinNeedling CreateSkinNeedling(ushort nID)
    {
        if (m_dicSkinNeedling.ContainsKey(nID))
            return null;

        GameObject gameObj = new GameObject();
        gameObj.tag = GameDefine.TAG_SKINNEEDLING;
        gameObj.AddComponent<CapsuleCollider>().isTrigger = true;
        gameObj.transform.SetParent(this.transform);
        SkinNeedling sn = gameObj.AddComponent<SkinNeedling>();
        sn.BallID = nID;
        m_dicSkinNeedling.Add(nID, sn);
        return sn;
    }

    public SkinNeedling GetSkinNeeding(ushort nID)
    {
        SkinNeedling sn = null;
        m_dicSkinNeedling.TryGetValue(nID, out sn);
        return sn;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy; enumerating it while Create or Destroy runs throws.
    /// </summary>
    public Dictionary<ushort, SkinNeedling> GetAllSkinNeeding()
    {
        return m_dicSkinNeedling;
    }

    /// <summary>
    /// 刺球被吃掉
    /// </summary>
    public void DestroySkinNeedling(ushort nID)
    {
        // Unknown IDs are ignored. Destroy removes the object at the end of the frame, but the
        // entry goes now.
        if (m_dicSkinNeedling.ContainsKey(nID))
        {
            Destroy(m_dicSkinNeedling[nID].gameObject);
            m_dicSkinNeedling.Remove(nID);
        }
    }

    public void ClearAll()
    {
        foreach (KeyValuePair<ushort, SkinNeedling> kv in m_dicSkinNeedling)
        {
            Destroy(kv.Value.gameObject);
        }
        m_dicSkinNeedling.Clear();
    }
}
