/*
 * Spore object whose trigger collider appears only after a delay. Init resets the weight and
 * starts the SPOREPHYSICSTIME countdown, and Update adds the collider when the countdown reaches
 * zero. DisablePhysics stops the countdown, disables any TrackAcceleratePlayer and removes the
 * collider. SetImage loads the look asynchronously and keeps only the latest requested resource.
 */
using UnityEngine;

/// <summary>
/// 孢子: 由 SporeMgr 创建和回收(按外观资源分池), 外观是按资源名加载的预设
/// </summary>
public class Spore : MonoBehaviour
{
    public ushort BallID;
    public ulong OwnerID;
    public float Weight;
    public string StrImageRes = string.Empty;

    private GameObject m_gObjImage;
    private CapsuleCollider m_collider;
    private float m_fPhysicsDelay;

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// 初始化(新建或从池中取出): 稍后才开启碰撞, 免得刚吐出就被吃掉
    /// </summary>
    public void Init()
    {
        Weight = 0;
        // Awake runs only once, so a reused spore needs Init again to restart the delay.
        m_fPhysicsDelay = GameDefine.SPOREPHYSICSTIME;
    }

    void Update()
    {
        if (m_fPhysicsDelay <= 0)
        {
            return;
        }
        m_fPhysicsDelay -= Time.deltaTime;
        if (m_fPhysicsDelay <= 0)
        {
            EnablePhysics();
        }
    }

    private void EnablePhysics()
    {
        if (m_collider != null)
        {
            return;
        }
        m_collider = gameObject.AddComponent<CapsuleCollider>();
        m_collider.center = Vector3.zero;
        m_collider.radius = 0.5f;
        m_collider.direction = 2; // 朝向Z轴
        // A capsule 100 long along Z, reaching 50 either side of the spore's depth.
        m_collider.height = 100;
        m_collider.isTrigger = true;
    }

    /// <summary>
    /// 回收前关闭碰撞, 停下还没飞完的追踪
    /// </summary>
    public void DisablePhysics()
    {
        m_fPhysicsDelay = 0;
        TrackAcceleratePlayer track = gameObject.GetComponent<TrackAcceleratePlayer>();
        if (track != null)
        {
            track.enabled = false;
        }
        if (m_collider != null)
        {
            Destroy(m_collider);
            m_collider = null;
        }
    }

    public void SetImage(string strRes)
    {
        // The same resource is already shown, so skip the reload.
        if (StrImageRes == strRes && m_gObjImage != null)
        {
            return;
        }
        StrImageRes = strRes;
        if (m_gObjImage != null)
        {
            Destroy(m_gObjImage);
            m_gObjImage = null;
        }
        ResLoadMgr.Instance().LoadRes(strRes, BundleResType.BundleResType_Prefab, (BundleRes br) =>
        {
            // Drop stale or duplicate results. After SetImage("a") then SetImage("b"), the late
            // reply for a sees StrImageRes "b" and is ignored.
            if (br.m_resObj == null || StrImageRes != strRes || m_gObjImage != null)
            {
                return;
            }
            m_gObjImage = GameObject.Instantiate(br.m_resObj) as GameObject;
            // Save the prefab scale and restore it after parenting, since setting parent keeps
            // world scale and would change the local scale.
            Vector3 v3 = m_gObjImage.transform.localScale;
            m_gObjImage.transform.parent = transform;
            m_gObjImage.transform.localPosition = Vector3.zero;
            m_gObjImage.transform.localScale = v3;
        });
    }

    public void InitPosition(float x, float y)
    {
        transform.position = new Vector3(x, y, GameDefine.GetSporeZWithWeight());
    }

    /// <summary>
    /// 飞向刺球的孢子, 飞到即消失
    /// </summary>
    public void FlyEndDestroy()
    {
        SporeMgr.Instance().DestroySpore(BallID);
    }
}
