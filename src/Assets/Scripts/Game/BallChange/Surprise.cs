/*
 * Surprise pack that MoveTo sends along a direction at a speed until it reaches an end point.
 * InitPosition places it and cancels any movement.
 */
using UnityEngine;

/// <summary>
/// 惊喜包: 由 SurpriseMgr 创建; 服务器通知它沿某方向以某速度移动到终点
/// </summary>
public class Surprise : MonoBehaviour
{
    public ushort BallID;
    public float Weight;

    private Vector2 m_v2End = Vector2.zero;
    private Vector2 m_v2Dir = Vector2.zero;
    private float m_fSpeed;
    private bool m_bMove = false;

    public void InitPosition(float x, float y)
    {
        m_bMove = false;
        transform.position = new Vector3(x, y, GameDefine.GetZWithWeight(Weight));
    }

    public void MoveTo(Vector2 end, Vector2 dir, float fSpeed)
    {
        m_v2End = end;
        m_v2Dir = dir.normalized;
        m_fSpeed = fSpeed;
        m_bMove = true;
    }

    void Update()
    {
        if (!m_bMove)
        {
            return;
        }
        Vector2 v2Pos = new Vector2(transform.position.x, transform.position.y);
        Vector2 v2Left = m_v2End - v2Pos;
        float fStep = m_fSpeed * Time.deltaTime;
        // Stop on the end point when this step would reach it or the end lies behind the
        // direction. Speed 5 and 0.1 s frames give a 0.5 step, so 0.3 left snaps. A zero direction
        // snaps at once.
        if (fStep >= v2Left.magnitude || Vector2.Dot(v2Left, m_v2Dir) <= 0)
        {
            v2Pos = m_v2End;
            m_bMove = false;
        }
        else
        {
            v2Pos = v2Pos + m_v2Dir * fStep;
        }
        transform.position = new Vector3(v2Pos.x, v2Pos.y, transform.position.z);
    }
}
