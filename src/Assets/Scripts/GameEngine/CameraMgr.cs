/*
 * Keeps the main camera centred on a tracked RoomPlayer and eases its orthographic size toward a
 * target worked out from that player. SetTrackMainPlayer picks the player and turns tracking on.
 * Each Update moves this object to the player's Center and recomputes the target through
 * UpdateCamera. Nothing happens while tracking is off, no player is set, or the player is dead.
 */
using UnityEngine;

public class CameraMgr : MonoBehaviour
{
    static CameraMgr m_instance;

    Camera m_mainCamera;

    public float GetCameraOrthographicSize
    {
        get
        {
            return m_mainCamera.orthographicSize;
        }
    }

    RoomPlayer m_trackRoomPlayer;


    bool m_bTrackPlayer = false;

    /// <summary>
    /// Default target size, also restored by Reset.
    /// </summary>
    float m_fTargetOrthographicSize = 11.414f;
    public float smoothCameraSizeTime = 0.3f;

    public static CameraMgr Instance()
    {
        return m_instance;
    }

    private void Awake()
    {
        m_instance = this;
    }
    // Use this for initialization
    void Start ()
    {
        // Camera.main is cached here, so GetCameraOrthographicSize and Reset need Start to have
        // run first.
        m_mainCamera = Camera.main;
	}

    /// <summary>
    /// Holds the player's bounding rect from the last multi-ball update so OnDrawGizmos can outline
    /// it.
    /// </summary>
    Rect rect = new Rect();
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawLine(new Vector3(rect.xMin, rect.yMin, 0), new Vector3(rect.xMax, rect.yMin, 0));
        Gizmos.DrawLine(new Vector3(rect.xMin, rect.yMax, 0), new Vector3(rect.xMax, rect.yMax, 0));
        Gizmos.DrawLine(new Vector3(rect.xMin, rect.yMin, 0), new Vector3(rect.xMin, rect.yMax, 0));
        Gizmos.DrawLine(new Vector3(rect.xMax, rect.yMin, 0), new Vector3(rect.xMax, rect.yMax, 0));
    }

    public void SetTrackMainPlayer(bool b, ulong uPlayerID)
    {
        m_bTrackPlayer = b;

        // An ID of 0 clears the tracked player, which makes Update return early.
        if (uPlayerID == 0)
        {
            m_trackRoomPlayer = null;
        }
        else
        {
            m_trackRoomPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(uPlayerID);
        }
    }

    void Update ()
    {
        if (m_bTrackPlayer == false)
            return;

        if (m_trackRoomPlayer == null)
            return;

        if (m_trackRoomPlayer.Die)
            return;

        transform.position = m_trackRoomPlayer.Center;



        float velocity = 0;



        UpdateCamera();

        // Because velocity starts at zero on every frame, each frame is its own damping step
        // toward the target rather than a continued glide.
        m_mainCamera.orthographicSize = Mathf.SmoothDamp(m_mainCamera.orthographicSize, m_fTargetOrthographicSize, ref velocity, smoothCameraSizeTime);
    }

    // 更新主角相机尺寸
    void UpdateCamera()
    {
        // With several balls, the target is the larger side of the rect plus 10, so a 20 by 8 rect
        // gives 30. With one ball, the size grows with weight: a SumWeight of 100 gives 100^0.43 ≈
        // 7.24, and adding 4.5 gives about 11.74.
        if (m_trackRoomPlayer.GetPlayerCount() != 1)
        {
            rect = m_trackRoomPlayer.Rect;
            m_fTargetOrthographicSize = Mathf.Max(rect.width, rect.height) + 10;
        }
        else
        {
            float fWeight = m_trackRoomPlayer.SumWeight;
            m_fTargetOrthographicSize = Mathf.Pow(fWeight, 0.43f) + 4.5f;
        }
    }

    public void Reset()
    {
        // Snaps the size immediately, with no smoothing.
        transform.position = Vector3.zero;
        m_fTargetOrthographicSize = 11.414f;
        m_mainCamera.orthographicSize = m_fTargetOrthographicSize;
    }
}
