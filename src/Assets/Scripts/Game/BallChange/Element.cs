/*
 * A small pickup placed by InitPosition. Once it is eaten, Update pulls it toward a target
 * transform over a fixed time, tracking the target as it moves.
 */
using UnityEngine;

/// <summary>
/// 豆子: 由 ElementMgr 创建; 被吃时飞向吃它的球
/// </summary>
public class Element : MonoBehaviour
{
    public ushort BallID;

    private Transform m_tfTarget;
    private float m_fLeftTime;

    public void InitPosition(float x, float y)
    {
        m_tfTarget = null;
        transform.position = new Vector3(x, y, GameDefine.GetZWithWeight(0));
    }

    /// <summary>
    /// 在 ELEMENTTRACK_USETIME 内飞到玩家的球上
    /// </summary>
    public void FlyToPlayer(Transform tfPlayer)
    {
        m_tfTarget = tfPlayer;
        m_fLeftTime = GameDefine.ELEMENTTRACK_USETIME;
    }

    void Update()
    {
        if (m_tfTarget == null)
        {
            return;
        }
        Vector3 v3Target = new Vector3(m_tfTarget.position.x, m_tfTarget.position.y, transform.position.z);
        // Snap on the last frame; otherwise move deltaTime/leftTime of the remaining gap. For
        // example, 0.3 s left and 0.1 s frames cover 1/3, then 1/2, then snap.
        if (m_fLeftTime <= Time.deltaTime)
        {
            transform.position = v3Target;
            m_tfTarget = null;
            return;
        }
        Vector3 v3Offset = v3Target - transform.position;
        transform.position = transform.position + v3Offset * (Time.deltaTime / m_fLeftTime);
        m_fLeftTime -= Time.deltaTime;
    }
}
