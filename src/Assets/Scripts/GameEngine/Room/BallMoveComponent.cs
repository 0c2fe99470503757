/*
 * Steers and moves one ball that belongs to the main player. Each frame, Update first computes a
 * unit pull toward the player's Center, then a push away from overlapping main-player balls, and
 * finally blends these with the player's input into m_currentForce. Move applies m_currentForce as
 * a velocity and clamps the ball inside the scene. Move is called from outside, and RoomBall must
 * be assigned first, because every step returns early while m_mainRoomPlayer is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class BallMoveComponent : MonoBehaviour
{
    private MainRoomBall m_roomBall;
    private MainRoomPlayer m_mainRoomPlayer;

    private Vector2 m_mainForce = Vector2.zero;
    private Vector2 m_vCenterForce = Vector2.zero;
    private Vector2 m_currentForce = Vector2.zero;

    private Vector2 m_vPhysicsVelocity = Vector2.zero;
    private Vector2 m_vLastForceDir = Vector2.right;

    public MainRoomBall RoomBall
    {
        set
        {
            m_roomBall = value;
            // If the ball's player is not a MainRoomPlayer, the cast yields null and the component
            // stays inert.
            m_mainRoomPlayer = m_roomBall.RoomPlayer as MainRoomPlayer;
        }
    }

    public Vector3 CurrentDir
    {
        get {

            // While the player gives no input, the direction comes from the centre pull, which is
            // already a unit vector or zero. When that pull is 0.1 or less, the last recorded
            // force direction is used, so a direction is always returned.
            if (m_mainRoomPlayer.ForceStrength < 0.01f)
            {
                if (m_vCenterForce.magnitude <= 0.1f)
                {
                    return m_vLastForceDir.normalized;
                }

                return m_vCenterForce;
            }

            if (m_currentForce.magnitude <= 0.01f)
                return m_vLastForceDir.normalized;

            return m_currentForce.normalized;
        }
    }

    public float ForcePower
    {
        get
        {
            return m_currentForce.magnitude;
        }
    }

    public Vector2 CurrentForce
    {
        get
        {
            return m_currentForce;
        }
    }

    /// <summary>
    /// These weights are static, so they are shared by every ball.
    /// </summary>
    private static float m_fRotateSpeed = 5f;

    private static float m_mainForceWeight = 1.0f;
    private static float m_fCenterForceWeight = 0.7f;
    private static float m_fPhysicForceWeight = 1.5f;
    private static float m_fFocusPhysicForceWeight = 1.5f;
    private static float m_fIgnoreForceDis = 0.5f;
    private static float m_fIgnoreTargetDis = 0.35f;

    /// <summary>
    /// m_fM scales and m_fN is the log base of the push curve in UpdateExtrusionForce; both are
    /// public statics, so a change affects all balls at once.
    /// </summary>
    public static float m_fM = 1;
    public static float m_fN = 2.4f;

    public void Initialize()
    {
        m_mainForce = Vector2.zero;
        m_vCenterForce = Vector2.zero;
        // Starting with a unit force to the right gives CurrentDir and ForcePower a nonzero value
        // before the first Update.
        m_currentForce = Vector2.right;
        
        m_vPhysicsVelocity = Vector2.zero;
        m_vLastForceDir = Vector2.right;
    }

    // Use this for initialization
    void Awake()
	{
	}

    void InitImage()
    {
        // The prefab loads asynchronously and is parented at this object's local origin with
        // identity rotation and unit scale.
        ResLoadMgr.Instance().LoadRes("zhizhen", BundleResType.BundleResType_Prefab, (br) => {
            GameObject zhizhen = Object.Instantiate(br.m_resObj) as GameObject;
            zhizhen.transform.parent = transform;
            zhizhen.transform.localScale = Vector3.one;
            zhizhen.transform.localPosition = Vector3.zero;
            zhizhen.transform.localRotation = Quaternion.identity;
        });
    }

    void Start()
	{

        InitImage();

	}

    void Update()
    {
        // The order matters: UpdateForce reads the centre pull and the push computed earlier in
        // the same frame.
        UpdateCenterForce();

        // 更新挤压力
        UpdateExtrusionForce();
        
        // 更新力量
        UpdateForce();
    }

    public void InitPosition(float fX, float fY)
    {
        m_roomBall.transform.position = new Vector3(fX, fY, m_roomBall.PosZ);
    }
    
    void UpdateForce()
    {
        if(m_mainRoomPlayer == null)
        {
            return;
        }

        Vector2 finalForce = Vector2.zero;
        Vector2 manualForce = m_mainRoomPlayer.GetTargetPosition() - (Vector2)transform.position;
        manualForce.Normalize();

        // With input, the ball heads toward the target point. For example, Speed 10 and
        // ForceStrength 0.5 give 5 units per second plus the push times 1.5. Without input, it
        // drifts toward the player's centre at 0.7 plus the push times 1.5.
        if(m_mainRoomPlayer.ForceStrength > 0.01f)
        {
            finalForce += manualForce * m_roomBall.Speed * m_mainRoomPlayer.ForceStrength * m_mainForceWeight;
            finalForce += m_vPhysicsVelocity * m_fPhysicForceWeight;
        }
        else
        {
            finalForce += m_vCenterForce * m_fCenterForceWeight;
            finalForce += m_vPhysicsVelocity * m_fFocusPhysicForceWeight;
        }

        if (finalForce.magnitude > 0.01f)
        {
            Quaternion lookRotation = Quaternion.FromToRotation(Vector3.right, finalForce.normalized);
            // Rotates the ball gradually toward the force direction at 5 times deltaTime per
            // frame, rather than snapping.
            transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, m_fRotateSpeed * Time.deltaTime);
        }

        // 如果和上一次修改比较, 改变了, 那么方向修改了
        if (m_currentForce != finalForce) {
            // Any change, even in magnitude alone, marks the direction dirty on the ball.
            m_roomBall.CurrentForceDirDirty = true;
        }

        m_currentForce = finalForce;

        // Forces of 0.1 or less keep the previous direction, so CurrentDir stays stable when the
        // ball is nearly still.
        if (m_currentForce.magnitude > 0.1f)
        {
            m_vLastForceDir = m_currentForce.normalized;
        }
    }

    void UpdateCenterForce()
    {
        if (m_mainRoomPlayer == null)
        {
            return;
        }
        
        m_vCenterForce.x = m_mainRoomPlayer.Center.x - transform.position.x;
        m_vCenterForce.y = m_mainRoomPlayer.Center.y - transform.position.y;

        // Within 0.35 units of the centre there is no pull, which stops balls jittering around the
        // centre.
        if (m_vCenterForce.magnitude <= m_fIgnoreTargetDis)
        {
            m_vCenterForce = Vector2.zero;
        }
        else
        {
            m_vCenterForce.Normalize();
        }
    }

    void UpdateExtrusionForce()
    {
        if(m_mainRoomPlayer == null)
        {
            return;
        }

        m_mainForce.x = m_mainRoomPlayer.ForceDir.x;
        m_mainForce.y = m_mainRoomPlayer.ForceDir.y;

        m_mainForce.Normalize();

        float distance = 0;
        float fWeightRatio = 0;

        m_vPhysicsVelocity.Set(0, 0);

        Dictionary<ushort, ushort> dicBalls = m_roomBall.DicPhysicEnterBalls;
        bool canMerge = m_roomBall.CanMerge;

        // Balls are skipped unless their exact type is MainRoomBall, and skipped while either ball
        // can merge, so merge-ready pairs may overlap.
        foreach(KeyValuePair<ushort, ushort> kvp in dicBalls)
        {
            RoomBall rb = RoomBallMgr.Instance().GetRoomBall(kvp.Key);
            if (rb != null)
            {
                if (rb.GetType() != typeof(MainRoomBall))
                {
                    continue;
                }

                if (canMerge || ((MainRoomBall)rb).CanMerge)
                {
                    continue;
                }

                Vector2 dir = m_roomBall.transform.position - rb.transform.position;
                // Two balls at the same point get a random direction with each axis in [0,1] so
                // they can separate.
                if(dir == Vector2.zero)
                {
                    dir.x = Random.Range(0, 1.0f);
                    dir.y = Random.Range(0, 1.0f);
                }
             
                float r1 = m_roomBall.Radius;
                float r2 = rb.Radius;
                // This is the overlap depth. With r1 = 2, r2 = 1 and centres 2 apart, the overlap
                // is 1 and the ratio 0.5, so the push is log base 2.4 of 5, about 1.84. That is
                // then scaled by the other ball's weight over this one's, capped at 1.
                distance = r1 + r2 - dir.magnitude;
                
                if (distance <= 0)
                    continue;

                fWeightRatio = distance / r1;

                float force = m_fM * Mathf.Log(fWeightRatio * 8 + 1, m_fN);

                m_vPhysicsVelocity += dir.normalized * force * Mathf.Clamp01(rb.GetWeight() / m_roomBall.GetWeight());
            }
            else
            {
                // An unknown ball is dropped from the dictionary; the loop must break right after,
                // because going on with the enumeration after Remove would throw.
                dicBalls.Remove(kvp.Key);
                break;
            }

        }


    }

    Vector3 m_tempPosition = Vector3.zero;
    
    public void Move()
    {
        if (m_mainRoomPlayer == null)
        {
            return;
        }

        if (m_mainRoomPlayer.Die)
            return;

        // Forces of 0.5 or less do not move the ball at all.
        if (m_currentForce.magnitude <= m_fIgnoreForceDis)
            return;
       
        m_tempPosition.x = m_roomBall.transform.position.x + m_currentForce.x * Time.deltaTime;
        m_tempPosition.y = m_roomBall.transform.position.y + m_currentForce.y * Time.deltaTime;
        m_tempPosition.z = m_roomBall.PosZ;

        m_roomBall.transform.position = m_tempPosition;

        CorrectPosition();
    }

    void CorrectPosition()
    {
        // Each side is clamped only when its Bound flag is set, keeping the ball within [0,
        // SCENE_WITH] by [0, SCENE_HEIGHT].
        if(m_roomBall.BoundLeft)
        {
            if (m_roomBall.transform.position.x < 0)
            {
                m_roomBall.transform.position = new Vector3(0, m_roomBall.transform.position.y, m_roomBall.transform.position.z);
            }
        }

        if (m_roomBall.BoundRight)
        {
            if (m_roomBall.transform.position.x > GameDefine.SCENE_WITH)
            {
                m_roomBall.transform.position = new Vector3(GameDefine.SCENE_WITH, m_roomBall.transform.position.y, m_roomBall.transform.position.z);
            }
        }

        if (m_roomBall.BoundTop)
        {
            if (m_roomBall.transform.position.y > GameDefine.SCENE_HEIGHT)
            {
                m_roomBall.transform.position = new Vector3(m_roomBall.transform.position.x, GameDefine.SCENE_HEIGHT, m_roomBall.transform.position.z);
            }
        }
        
        if (m_roomBall.BoundBottom)
        {
            if (m_roomBall.transform.position.y < 0)
            {
                m_roomBall.transform.position = new Vector3(m_roomBall.transform.position.x, 0, m_roomBall.transform.position.z);
            }
        }
    }
}
