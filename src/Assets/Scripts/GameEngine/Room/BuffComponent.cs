/*
 * Keeps timed effects on a RoomBall. Each BuffIns adds one effect row's speed or weight modifier
 * to the ball, counts down its time and undoes the modifier when it ends. BuffComponent queues new
 * buffs in m_listDelayedBuffs and starts them at the end of its next Update, after ticking the
 * active buffs. Effects queued while a buff is ticking, such as an endNew follow-up, therefore
 * start in that same Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class BuffIns
{
    public uint m_nBuffID;
    public Protoeffect m_ptEffect;
    public RoomBall m_roomBall;

    bool m_bAutoEnd = false;
    float m_fHasLeftTime = 0.1f;
    /// <summary>
    /// Records the effect whose modifier is currently on the ball, so Refresh can take off exactly
    /// what was added. It stays null until Start runs.
    /// </summary>
    Protoeffect m_ptApplied = null;
   
    public virtual void Start()
    {
        m_fHasLeftTime = m_ptEffect.time;
        m_ptApplied = m_ptEffect;

        switch ((eBuffOperateType)m_ptEffect.attrType)
        {
            case eBuffOperateType.eBuffOperateType_SpeedAdd:
                m_roomBall.SpeedOperate += m_ptEffect.attrValue;
                break;
            case eBuffOperateType.eBuffOperateType_WeightOperate:
                m_roomBall.Weak += m_ptEffect.attrValue;
                break;
        }

        // Effects with attrType 5 never expire on their own and stay until DelBuff removes them.
        if(m_ptEffect.attrType == 5)
        {
            m_bAutoEnd = false;
        }
        else
        {
            m_bAutoEnd = true;
        }

        m_roomBall.AttachEffect(m_ptEffect.clienteffectid, m_roomBall.transform, Quaternion.identity, Vector3.one, Vector3.zero);
    }

    public void Del()
    {
        m_roomBall.DelEffect(m_ptEffect.clienteffectid);
    }

    public void Refresh()
    {
        // The timer restarts from the new effect's time. The old modifier is removed before the
        // new one is added, so repeated refreshes do not stack.
        m_fHasLeftTime = m_ptEffect.time;
        if (m_ptApplied != null)
        {
            switch ((eBuffOperateType)m_ptApplied.attrType)
            {
                case eBuffOperateType.eBuffOperateType_SpeedAdd:
                    m_roomBall.SpeedOperate -= m_ptApplied.attrValue;
                    break;
                case eBuffOperateType.eBuffOperateType_WeightOperate:
                    m_roomBall.Weak -= m_ptApplied.attrValue;
                    break;
            }
        }
        m_ptApplied = m_ptEffect;
        switch ((eBuffOperateType)m_ptEffect.attrType)
        {
            case eBuffOperateType.eBuffOperateType_SpeedAdd:
                m_roomBall.SpeedOperate += m_ptEffect.attrValue;
                break;
            case eBuffOperateType.eBuffOperateType_WeightOperate:
                m_roomBall.Weak += m_ptEffect.attrValue;
                break;
        }

        if (m_ptEffect.attrType == 5)
        {
            m_bAutoEnd = false;
        }
        else
        {
            m_bAutoEnd = true;
        }
    }

    public void Update(float fDelTime)
    {
        if (m_bAutoEnd)
        {
            m_fHasLeftTime -= fDelTime;
            // endNew is queued by the same pass that expires the buff, and the buff is then ended
            // and removed, so the follow-up effect is added only once.
            if (m_fHasLeftTime <= 0 && m_ptEffect.endNew != 0)
            {
                m_roomBall.m_buffComponent.AddEffect(m_ptEffect.endNew);
            }
        }
    }

    public bool IsEnd()
    {
        return m_bAutoEnd && m_fHasLeftTime <= 0;
    }

    public virtual void End()
    {
        // The null check covers only the switch. A buff that never started has nothing to undo,
        // but its visual effect is still deleted.
        if (m_ptApplied != null)
        switch ((eBuffOperateType)m_ptEffect.attrType)
        {
            case eBuffOperateType.eBuffOperateType_SpeedAdd:
                m_roomBall.SpeedOperate -= m_ptEffect.attrValue;
                break;
            case eBuffOperateType.eBuffOperateType_WeightOperate:
                m_roomBall.Weak -= m_ptEffect.attrValue;
                break;
        }

        if(m_ptEffect != null)
            m_roomBall.DelEffect(m_ptEffect.clienteffectid);
    }
}

public class BuffComponent : MonoBehaviour
{
    public RoomBall m_roomBall;

    List<BuffIns> m_listBuffs = new List<BuffIns>();
    List<BuffIns> m_listDelayedBuffs = new List<BuffIns>(); 

    /// <summary>
    /// Clears both lists without calling End, so modifiers from active buffs stay on the ball.
    /// </summary>
    public void Initialize()
    {
        m_listBuffs.Clear();
        m_listDelayedBuffs.Clear();
    }

    void Start()
    {
	
	}
	
	void Update () {

        BuffIns b = null;
        for (int i = 0; i < m_listBuffs.Count; ++i )
        {
            b = m_listBuffs[i];
            b.Update(Time.deltaTime);

            if (b.IsEnd()) {
                b.End();
                m_listBuffs.Remove(b);
                // At most one buff ends per frame, and buffs after it in the list are not ticked
                // until the next frame.
                break;
            }
        }

        for (int i = 0; i < m_listDelayedBuffs.Count; ++i )
        {
            m_listDelayedBuffs[i].Start();
            m_listBuffs.Add(m_listDelayedBuffs[i]);
        }

        m_listDelayedBuffs.Clear();


	}

    // 添加 Buff
    public void AddBuff(uint buffID, ushort effectID)
    {
        Protoeffect effect = Singleton<ProtoManager>.instance.ProtoEffectMgrTable.get((short)effectID);
        if (effect == null)
            return;

        BuffIns b = new BuffIns();

        b.m_nBuffID = buffID;
        b.m_roomBall = m_roomBall;
        b.m_ptEffect = effect;

        // Buffs join the active list only at the end of the next Update, which is when their Start
        // applies them.
        m_listDelayedBuffs.Add(b);
    }

    // 删除Buff
    public void DelBuff(uint buffID)
    {
        // ID 0 is used by AddEffect buffs, so those can only end by timing out.
        if (buffID == 0)
            return;

        BuffIns buff = m_listBuffs.Find((o) => {
            return o.m_nBuffID == buffID;
        });

        if (buff != null)
        {
            buff.End();
            buff.Del();
            m_listBuffs.Remove(buff);
        }
        else
        {
            buff = m_listDelayedBuffs.Find((o) => {
                return o.m_nBuffID == buffID;
            });

            if (buff != null)
            {
                buff.End();
                m_listDelayedBuffs.Remove(buff);
            }
        }
    }

    // 刷新Buff
    public void RefreshBuff(uint oldID, uint newID, ushort effectID)
    {
        if (oldID == 0)
            return;

        BuffIns buff = m_listBuffs.Find((o) => {
            return o.m_nBuffID == oldID;
        });

        if (buff != null)
        {
            // The ID is renamed even when the effect row is missing; in that case the old effect
            // and timer are kept.
            buff.m_nBuffID = newID;
            Protoeffect effect = Singleton<ProtoManager>.instance.ProtoEffectMgrTable.get((short)effectID);
            if (effect != null)
            {
                buff.m_ptEffect = effect;
                buff.Refresh();
            }
        }
    }

    public void AddEffect(short buffID)
    {
        Protoeffect effect = Singleton<ProtoManager>.instance.ProtoEffectMgrTable.get(buffID);
        if (effect == null)
            return;

        BuffIns b = new BuffIns();

        // These buffs get ID 0, so DelBuff and RefreshBuff cannot find them.
        b.m_nBuffID = 0;
        b.m_roomBall = m_roomBall;
        b.m_ptEffect = effect;

        m_listDelayedBuffs.Add(b);
    }
}
