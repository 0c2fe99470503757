/*
 * Plays interface effects from the clienteffect table. Each play gets a new key in m_dicEffect
 * with a null placeholder, then a coroutine loads the prefab, waits the table duration, optionally
 * moves the object toward a target, and finally removes the entry and runs the callback. Removing
 * the entry early, through DelEffect or Initialize, makes the coroutine quit without a callback
 * and makes a late prefab load do nothing. Keys come from a counter that only increases.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 界面特效: 按 clienteffect 表的预设和时长在界面上播放, 播完销毁并回调
/// </summary>
public class UIEffectMgr : MonoBehaviour
{
    private static UIEffectMgr m_instance;

    /// <summary>
    /// Pre-incremented before use, so the first key is 1.
    /// </summary>
    private ulong m_uEffectKey = 0;
    // 正在播放的特效 (预设还没加载完时为 null)
    private Dictionary<ulong, GameObject> m_dicEffect = new Dictionary<ulong, GameObject>();

    public static UIEffectMgr Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;
    }

    /// <summary>
    /// 清掉所有特效
    /// </summary>
    public void Initialize()
    {
        // Stopping the coroutines first means no effect cleared here runs its callback afterwards.
        StopAllCoroutines();
        foreach (KeyValuePair<ulong, GameObject> kv in m_dicEffect)
        {
            if (kv.Value != null)
            {
                Destroy(kv.Value);
            }
        }
        m_dicEffect.Clear();
    }

    /// <summary>
    /// 在 tfParent 下 vPos 处播放特效, 播完回调; 返回特效的编号 (用于 DelEffect)
    /// </summary>
    public ulong AddEffect(int nID, Transform tfParent, Vector3 vScale, Vector3 vPos, Action callback)
    {
        ulong uKey = ++m_uEffectKey;
        // The null placeholder registers the key before the prefab loads, so DelEffect can cancel
        // the effect before it exists.
        m_dicEffect.Add(uKey, null);
        StartCoroutine(PlayEffect(uKey, nID, tfParent, vScale, vPos, callback, null));
        return uKey;
    }

    /// <summary>
    /// 在 tfParent 下 vPos 处播放特效, 播放期间飞向 tfTarget, 到达后回调
    /// </summary>
    public void MoveEffect(int nID, Transform tfParent, Vector3 vPos, Vector3 vScale, Action callback, Transform tfTarget)
    {
        ulong uKey = ++m_uEffectKey;
        m_dicEffect.Add(uKey, null);
        StartCoroutine(PlayEffect(uKey, nID, tfParent, vScale, vPos, callback, tfTarget));
    }

    /// <summary>
    /// 提前结束特效, 不回调
    /// </summary>
    public void DelEffect(ulong uKey)
    {
        GameObject go = null;
        // An unknown or already finished key does nothing.
        if (m_dicEffect.TryGetValue(uKey, out go))
        {
            if (go != null)
            {
                Destroy(go);
            }
            m_dicEffect.Remove(uKey);
        }
    }

    /// <summary>
    /// 全屏特效的礼物: 收到广播时在屏幕上播放礼物特效
    /// </summary>
    public void CheckGiftScreenEffect(int nGiftID)
    {
        Protogift gift = null;
        Singleton<ProtoManager>.instance.ProtoGiftMgr.get().TryGetValue(nGiftID, out gift);
        // Only gifts with a nonzero screeneffect play. They play under this object at its origin
        // and have no callback.
        if (gift != null && gift.screeneffect != 0)
        {
            AddEffect(gift.effectid, transform, Vector3.one, Vector3.zero, null);
        }
    }

    private IEnumerator PlayEffect(ulong uKey, int nID, Transform tfParent, Vector3 vScale, Vector3 vPos, Action callback, Transform tfTarget)
    {
        float fDuration = 0f;
        Protoclienteffect info = null;
        // With no table row, the duration stays 0, so after one frame the effect is removed and
        // the callback still runs.
        Singleton<ProtoManager>.instance.ProtoClientEffectTable.get().TryGetValue(nID, out info);
        if (info != null)
        {
            fDuration = info.duration;
            // The prefab may arrive after the duration has ended. By then the entry is gone and
            // OnLoadEffect does not instantiate it.
            ResLoadMgr.Instance().LoadRes(info.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
            {
                OnLoadEffect(uKey, br.m_resObj as GameObject, tfParent, vScale, vPos);
            });
        }
        else
        {
            Debug.LogWarning("UIEffectMgr: no client effect with id " + nID);
        }

        // 至少等一帧, 回调不在调用者里直接发生
        yield return null;

        Vector3 vFrom = Vector3.zero;
        bool bMoveStart = false;
        float fTime = 0f;
        while (fTime < fDuration)
        {
            // A missing entry means the effect was cancelled, so the coroutine stops without a
            // callback.
            if (!m_dicEffect.ContainsKey(uKey))
            {
                yield break;
            }
            GameObject go = m_dicEffect[uKey];
            // Movement starts from the object's position on the first frame it exists. The
            // fraction is fTime over fDuration, so halfway through the time it sits halfway to the
            // target.
            if (go != null && tfTarget != null)
            {
                if (!bMoveStart)
                {
                    vFrom = go.transform.position;
                    bMoveStart = true;
                }
                go.transform.position = vFrom + (tfTarget.position - vFrom) * (fTime / fDuration);
            }
            fTime += Time.deltaTime;
            yield return null;
        }

        if (!m_dicEffect.ContainsKey(uKey))
        {
            yield break;
        }
        // The entry is removed before the callback, so a callback that adds a new effect does not
        // collide with this key.
        DelEffect(uKey);
        if (callback != null)
        {
            callback();
        }
    }

    private void OnLoadEffect(ulong uKey, GameObject prefab, Transform tfParent, Vector3 vScale, Vector3 vPos)
    {
        // Gives up when the load failed, the effect was cancelled, or the parent was destroyed;
        // the coroutine still times out the entry.
        if (prefab == null || !m_dicEffect.ContainsKey(uKey) || tfParent == null)
        {
            return;
        }
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(tfParent);
        go.transform.localScale = vScale;
        go.transform.localPosition = vPos;
        m_dicEffect[uKey] = go;
    }
}
