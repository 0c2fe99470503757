/*
 * Gives a ball a merge cooldown and sends merge requests. Update adds frame time to a timer.
 * IsCanMerge is true once the timer reaches the cooldown, 1 second by default, and ResetMerge
 * restarts the count. MergeMeToOther looks up the target ball and asks the owning MainRoomPlayer
 * to record the merge. If that succeeds, it stores the target and sends the server request right
 * away.
 */
using UnityEngine;

public class MergeComponent : MonoBehaviour
{

    public RoomBall m_roomBall;
    private ushort m_uMergeTarget;
    private float m_fMergeTimer = 0;
    private float m_fMergeCD = 1;
    public void Initialize()
    {
        m_fMergeCD = 1.0f;
        m_uMergeTarget = 0;
        m_fMergeTimer = 0.0f;
    }
    void Update()
    {
        m_fMergeTimer += Time.deltaTime;
    }

    public bool IsCanMerge()
    {
        return m_fMergeTimer >= m_fMergeCD;
    }

    public void ResetMerge()
    {
        m_fMergeTimer = 0;
    }

    public void SetMergeCD(float fMergeCD)
    {
        m_fMergeCD = fMergeCD;
    }
    public bool MergeMeToOther(ushort ballID)
    {
        bool ret = false;
        RoomBall rb = RoomBallMgr.Instance().GetRoomBall(ballID);
        if (rb == null)
        {
            ret =  false;
        }
        else
        {
            // Casts the owner to MainRoomPlayer, so calling this for a ball whose RoomPlayer is a
            // different type throws InvalidCastException.
            if (((MainRoomPlayer)m_roomBall.RoomPlayer).AddMerge(m_roomBall.BallID, ballID))
            {
                m_uMergeTarget = ballID;
                MergeMoveEnd();
                ret = true;
            }
        }
        return ret;

    }
    private void MergeMoveEnd()
    {
        RoomBall rb = RoomBallMgr.Instance().GetRoomBall(m_uMergeTarget);
        if (rb != null)
        {
            // Argument order is target ball first, then this ball.
            ServerMsgMgr.Instance().Merge(m_uMergeTarget,m_roomBall.BallID);//合并吃
        }
        else
        {
            // Exact type match, so a subclass of MainRoomBall does not take this branch.
            if (m_roomBall.GetType() == typeof(MainRoomBall))
            {
                (m_roomBall as MainRoomBall).m_moveComponent.enabled = true;
            }

        }
    }
}
