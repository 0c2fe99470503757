/*
 * Lazily created plain singleton that keys active pickups by ID and recycles them through a queue
 * instead of destroying them. CreateElement makes the root object on demand, then reuses a pooled
 * instance or builds a new tagged trigger object, and registers it. DestroyElement and ClearAll
 * deactivate elements and enqueue them. ResetRes pools everything still active, then destroys the
 * pool and the root, so the next CreateElement starts from scratch.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 豆子管理: 房间里的豆子按 ID 创建和回收, 回收的放进池里再用
/// </summary>
public class ElementMgr
{
    private static ElementMgr m_instance = null;
    private Dictionary<ushort, Element> m_dicElements = new Dictionary<ushort, Element>();
    private Queue<Element> m_quePool = new Queue<Element>();
    private Transform m_tfRoot = null;

    public static ElementMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ElementMgr();
        }
        return m_instance;
    }

    public void InitRes()
    {
        if (m_tfRoot == null)
        {
            GameObject go = new GameObject("ElementMgr");
            m_tfRoot = go.transform;
        }
    }

    public void ResetRes()
    {
        ClearAll();
        while (m_quePool.Count > 0)
        {
            Object.Destroy(m_quePool.Dequeue().gameObject);
        }
        if (m_tfRoot != null)
        {
            Object.Destroy(m_tfRoot.gameObject);
            m_tfRoot = null;
        }
    }

    public Element CreateElement(ushort nID)
    {
        // A duplicate ID returns null and leaves the existing element untouched; callers must
        // check for null.
        if (m_dicElements.ContainsKey(nID))
            return null;

        InitRes();

        Element element = null;
        if (m_quePool.Count > 0)
        {
            element = m_quePool.Dequeue();
            // A reused element keeps its previous position until InitPosition runs.
            element.gameObject.SetActive(true);
        }
        else
        {
            GameObject go = new GameObject("Element");
            go.tag = GameDefine.TAG_ELEMENT;
            go.AddComponent<CapsuleCollider>().isTrigger = true;
            go.transform.SetParent(m_tfRoot);
            element = go.AddComponent<Element>();
        }
        element.BallID = nID;
        m_dicElements.Add(nID, element);
        return element;
    }

    /// <summary>
    /// 豆子被吃或消失
    /// </summary>
    public void DestroyElement(ushort nID)
    {
        Element element;
        // Unknown IDs are ignored.
        if (m_dicElements.TryGetValue(nID, out element))
        {
            RecoveryElement(element);
            m_dicElements.Remove(nID);
        }
    }

    /// <summary>
    /// 清除所有豆子
    /// </summary>
    public void ClearAll()
    {
        foreach (var item in m_dicElements)
        {
            RecoveryElement(item.Value);
        }
        m_dicElements.Clear();
    }

    private void RecoveryElement(Element element)
    {
        element.gameObject.SetActive(false);
        m_quePool.Enqueue(element);
    }
}
