/*
 * Keeps a list of effect entries for one ball. AddEffect looks the id up in the client effect
 * table and lists an entry with the table's duration right away. It then loads the prefab through
 * ResLoadMgr and, in the callback, places the copy under the given transform. Update counts down
 * entries with a positive duration and destroys them at zero; entries with zero or negative
 * duration stay until DelEffect or Initialize removes them. Because the entry is listed before the
 * load finishes, removing it during loading makes the callback drop the loaded object.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 客户端特效: 按 clienteffect 表加载特效挂到指定节点; 有持续时间的到时自动删除, 否则等 DelEffect
/// </summary>
public class ClientEffectComponent : MonoBehaviour
{
    private class EffectIns
    {
        public int m_nEffectID;
        public GameObject m_gObj;
        /// <summary>
        /// Seconds left; a value at or below zero means the entry never expires by time.
        /// </summary>
        public float m_fLeftTime;
    }

    public RoomBall m_roomBall;
    private List<EffectIns> m_listEffects = new List<EffectIns>();

    public void Initialize()
    {
        for (int i = 0; i < m_listEffects.Count; ++i)
        {
            DestroyEffect(m_listEffects[i]);
        }
        m_listEffects.Clear();
    }

    public void AddEffect(int nEffectID, Transform tfTag, Quaternion q, Vector3 scale, Vector3 position)
    {
        if (nEffectID <= 0)
        {
            return;
        }
        Protoclienteffect pt = Singleton<ProtoManager>.instance.ProtoClientEffectTable.get(nEffectID);
        if (pt == null)
        {
            return;
        }
        EffectIns ins = new EffectIns();
        ins.m_nEffectID = nEffectID;
        ins.m_fLeftTime = pt.duration;
        m_listEffects.Add(ins);

        ResLoadMgr.Instance().LoadRes(pt.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
        {
            // While it was loading, DelEffect, Initialize or expiry may have removed the entry, or
            // the target transform may be gone.
            if (!m_listEffects.Contains(ins) || br.m_resObj == null || tfTag == null)
            {
                return;
            }
            GameObject go = GameObject.Instantiate(br.m_resObj) as GameObject;
            go.transform.parent = tfTag;
            go.transform.localRotation = q;
            go.transform.localScale = scale;
            go.transform.localPosition = position;
            ins.m_gObj = go;
        });
    }

    public void DelEffect(int nEffectID)
    {
        // Walks backwards so RemoveAt skips no entry, and removes every entry with this id, not
        // just the first.
        for (int i = m_listEffects.Count - 1; i >= 0; --i)
        {
            if (m_listEffects[i].m_nEffectID == nEffectID)
            {
                DestroyEffect(m_listEffects[i]);
                m_listEffects.RemoveAt(i);
            }
        }
    }

    void Update()
    {
        for (int i = m_listEffects.Count - 1; i >= 0; --i)
        {
            EffectIns ins = m_listEffects[i];
            if (ins.m_fLeftTime <= 0)
            {
                continue;
            }
            ins.m_fLeftTime -= Time.deltaTime;
            if (ins.m_fLeftTime <= 0)
            {
                DestroyEffect(ins);
                m_listEffects.RemoveAt(i);
            }
        }
    }

    private void DestroyEffect(EffectIns ins)
    {
        if (ins.m_gObj != null)
        {
            Destroy(ins.m_gObj);
            ins.m_gObj = null;
        }
    }
}
