/*
 * Moves a ball in a straight line toward a target at a constant speed, chosen so that it arrives
 * in a given time, and clamps it to the scene. SetTarget sets the speed and the starting
 * direction. Update steps toward the target each frame and stops once the direction to the target
 * no longer points the way the chase began.
 */
using UnityEngine;

public class ChaseComponent : MonoBehaviour
{
    public RoomBall m_roomBall;

    private float m_fSpeed;
    private Vector2 m_targetPosition = Vector2.zero;
    
	private Vector2 m_v2CurrentDir = Vector2.zero;
    private Vector2 m_currentPosition = Vector2.zero;
    private Vector3 m_finalPos = Vector3.zero;
    private bool m_bStop;

    
	public void Initialize()
	{
        m_targetPosition = Vector2.zero;
	}

	// Use this for initialization
	void Start()
	{
	}
	
    public void LateStart()
    {
        m_bStop = false;
        // Clears the stop flag and caches the current position, so a chase can run again.
        m_currentPosition.Set(transform.position.x, transform.position.y);
    }

	// Update is called once per frame
	void Update()
	{
        if(m_bStop)
        {
            return;
        }

        m_currentPosition.x = transform.position.x;
        m_currentPosition.y = transform.position.y;

        Vector2 move = (m_targetPosition - m_currentPosition).normalized * m_fSpeed * Time.deltaTime;
        m_finalPos.Set(m_currentPosition.x + move.x, m_currentPosition.y + move.y, m_roomBall.PosZ);
        transform.position = m_finalPos;

        Vector2 dir = m_targetPosition - m_currentPosition;
        float res = Vector2.Dot(dir.normalized, m_v2CurrentDir);
        // A dot product of 0.1 or less means the target is now level with or behind the start
        // direction. The test uses the position before this frame's step, so the stop is noticed
        // one frame after the ball passes the target, and that frame's step heads back toward it.
        if (res <= 0.1f)
        {
            m_bStop = true;
        }

        if (transform.position.x < 0)
        {
            transform.position = new Vector3(0, m_roomBall.transform.position.y, m_roomBall.transform.position.z);
        }

        if (transform.position.x > GameDefine.SCENE_WITH)
        {
            transform.position = new Vector3(GameDefine.SCENE_WITH, m_roomBall.transform.position.y, m_roomBall.transform.position.z);
        }

        if (transform.position.y > GameDefine.SCENE_HEIGHT)
        {
            transform.position = new Vector3(m_roomBall.transform.position.x, GameDefine.SCENE_HEIGHT, m_roomBall.transform.position.z);
        }

        if (transform.position.y < 0)
        {
            transform.position = new Vector3(m_roomBall.transform.position.x, 0, m_roomBall.transform.position.z);
        }
    }

    
    public void SetTarget(Vector2 targetPosition, float fUseTime)
    {
        Vector2 currentPosition = new Vector2(transform.position.x, transform.position.y);
        m_roomBall.CurrentForceDir = targetPosition - currentPosition;
        float d = Vector2.Distance(currentPosition, targetPosition);
        // Speed is distance over time: 6 units in 2 seconds gives 3 units per second. fUseTime
        // must be positive; 0 gives an infinite or NaN speed.
        m_fSpeed = d / fUseTime;

        m_targetPosition = targetPosition;
        m_v2CurrentDir = (m_targetPosition - (Vector2)transform.position).normalized;

        m_bStop = false;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawLine(transform.position, m_targetPosition);
    }
}
