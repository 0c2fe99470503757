/*
 * Drives one ball belonging to a RoomPlayer. Its weight sets diameter, speed, Z depth and which
 * visual pieces show, and Update eases the scale toward that diameter and decays the weight once
 * per second. Awake adds the helper components (skin, vestment, halo, trail, buff, effects,
 * tracking, name, emoji) plus a trigger collider and points each helper back at this ball, while
 * the chase component is added only on the first Chase call. Initialize resets components and
 * fields for reuse; the next Update then runs LateStart, which reads the RoomPlayer, so a player
 * must be assigned by then.
 */
using System;
using UnityEngine;

public class RoomBall : MonoBehaviour
{
    private UInt16 m_sBallID;
    private RoomPlayer m_roomPlayer = null;
    private float m_diameter = 1.0f;
    private float m_fSpeedOperate = 1.0f;
    /// <summary>
    /// Extra decay rate added in UpdateWeight; Initialize does not reset it.
    /// </summary>
    private float m_fWeak;
    public RoomBall.EventWeight m_eventWeight;
    /// <summary>
    /// Ball weight, a float despite the prefix; change it through SetWeight so the derived values
    /// follow.
    /// </summary>
    protected float m_nWeight = 1;
    private float m_fSpeed = 1;
    private bool m_bCurrentForceDirDirty = false;
    private Vector3 m_v3MoveDir = Vector3.zero;
    /// <summary>
    /// Z depth derived from weight by SetWeight. InitPosition uses it, but SetWeight does not move
    /// the transform.
    /// </summary>
    private float m_fPosZ;
    protected UnityEngine.CapsuleCollider m_collider;
    /// <summary>
    /// This field and the next form the one-second timer of UpdateWeight; only their difference
    /// matters.
    /// </summary>
    private float m_fCreateTime;
    private float m_fCumulativeWeightUpdateTime;

    /// <summary>
    /// Moves the ball during TrackPosition and is disabled otherwise; chase is paused while it
    /// runs.
    /// </summary>
    private TrackAcceleratePlayer m_trackAcceleratePlayerComponent;
    #region 插件系统
    //BUFF
    public BuffComponent m_buffComponent;
    //默认皮肤
    public DefaultSkinComponent m_defaultSkinComponent;
    //服饰
    public VestmentComponent m_vestmentComponent;
    //光环
    public HaloComponent m_haloComponent;
    //拖尾
    public TrailComponent m_trailComponent;

    /// <summary>
    /// Null until the first Chase call adds it, which is why each use is null-checked.
    /// </summary>
    public ChaseComponent m_chaseComponent;
    //技能
    public SkillComponent m_skillComponent;
    //客户端特效
    private ClientEffectComponent m_clientEffectComponent;
    //名字
    public NameComponent m_nameComponent;
    //表情
    public EmojiComponent m_emojiComponent;
    #endregion
    private float m_fCorrectPositionX;
    private float m_fCorrectPositionY;
    protected Rigidbody m_rigidbody = null;
    private bool m_bLateStart = false;

    public UInt16 BallID
    {
        get { return m_sBallID; }
        set { m_sBallID = value; }
    }

    public RoomPlayer RoomPlayer
    {
        get { return m_roomPlayer; }
        // Handlers are removed from the previous player before the new one is wired, so
        // reassigning or clearing (Initialize sets null) leaves nothing on the old player.
        // Removing with a fresh delegate works because delegates compare by target and method.
        set
        {
            if (m_roomPlayer != null)
            {
                m_roomPlayer.m_mainBallChange -= new RoomPlayer.EventMainBallChange(OnMainBallChange);
                m_roomPlayer.m_eventAlphaOperate -= new RoomPlayer.AlphaStateOperate(OnAlphaOperate);
                m_roomPlayer.m_eventSpeedOperate -= new RoomPlayer.PlayerSpeedOperate(OnPlayerSpeedOpearte);
                m_roomPlayer.m_eventOnLine -= new RoomPlayer.EventOnLine(OnPlayerOnLineOperate);
                m_roomPlayer.m_eventHideOperateEnd -= new RoomPlayer.HideOperateEnd(OnHideStateOperateEnd);
            }

            m_roomPlayer = value;

            if (m_roomPlayer != null)
            {
                m_roomPlayer.m_mainBallChange += new RoomPlayer.EventMainBallChange(OnMainBallChange);
                m_roomPlayer.m_eventAlphaOperate += new RoomPlayer.AlphaStateOperate(OnAlphaOperate);
                m_roomPlayer.m_eventSpeedOperate += new RoomPlayer.PlayerSpeedOperate(OnPlayerSpeedOpearte);
                m_roomPlayer.m_eventOnLine += new RoomPlayer.EventOnLine(OnPlayerOnLineOperate);
                m_roomPlayer.m_eventHideOperateEnd += new RoomPlayer.HideOperateEnd(OnHideStateOperateEnd);
            }
        }
    }

    // 通过包子的重量可以算出包子直径
    public float Diameter
    {
        get { return m_diameter; }
    }

    public float SpeedOperate
    {
        get { return m_fSpeedOperate; }

        set
        {
            m_fSpeedOperate = value;
            // Speed is recomputed from the current weight and this multiplier; SetWeight does the
            // same with a new weight.
            Speed = GameDefine.ComputeBallSpeed(m_nWeight, SpeedOperate);
        }
    }

    // 权重
    public float Weak
    {
        get { return m_fWeak; }
        set
        {
            m_fWeak = value;
        }
    }

    public virtual void SetWeight(float fWeight)
    {
        // An unchanged weight returns without recomputing anything or raising m_eventWeight.
        if (m_nWeight == fWeight)
        {
            return;
        }
        m_nWeight = fWeight;
        //更新直径
        m_diameter = GameDefine.ComputeDiameter(m_nWeight);
        //更新速度
        Speed = GameDefine.ComputeBallSpeed(m_nWeight, SpeedOperate);
        //更新图像
        CheckImageShow();
        //更新Z坐标
        m_fPosZ = GameDefine.GetZWithWeight(m_nWeight);

        // Raised last, so listeners see diameter, speed, visuals and Z already updated for the new
        // weight.
        if (m_eventWeight != null)
        {
            m_eventWeight(BallID, m_nWeight);
        }
    }
    public float GetWeight()
    {
        return m_nWeight;
    }

    public float Speed
    {
        get { return m_fSpeed; }
        set { m_fSpeed = value; }
    }

    public bool CurrentForceDirDirty
    {
        get { return m_bCurrentForceDirDirty; }
        set { m_bCurrentForceDirDirty = value; }
    }

    public virtual Vector3 CurrentForceDir
    {
        get { return m_v3MoveDir; }
        set { m_v3MoveDir = value; }
    }

    public delegate void EventWeight(UInt16 ballID, float w);
    public float PosZ
    {
        get { return m_fPosZ; }
    }

    public float Radius
    {
        // Collider radius is in local units and the uniform scale follows Diameter, so this
        // approximates the world radius once UpdateDiameter has caught up; e.g. Diameter 2 gives
        // 0.055 * 2 = 0.11.
        get { return m_collider.radius * Diameter; }
    }

    /// <summary>
    /// A square of side Diameter centred on the transform's x and y, e.g. at (3, 4) with Diameter 2
    /// it spans x 2..4 and y 3..5. It uses the target Diameter, not the current scale.
    /// </summary>
    public Rect GetRect()
    {
        Rect re = new Rect();

        float halfDia = Diameter / 2;
        re.xMin = this.transform.position.x - halfDia;
        re.xMax = this.transform.position.x + halfDia;

        re.yMin = this.transform.position.y - halfDia;
        re.yMax = this.transform.position.y + halfDia;

        return re;
    }

    public float CreateTime
    {
        set
        {
            // Starting the accumulator at the creation time makes the first decay happen just over
            // one second after this is set.
            m_fCreateTime = value;
            m_fCumulativeWeightUpdateTime = m_fCreateTime;
        }
    }

	#region 初始化相关

    /// <summary>
    /// Resets the ball for reuse: most helpers are re-initialised and enabled, while tracking and
    /// chase stay disabled until TrackPosition or Chase turn them on. Weight is written directly,
    /// so neither m_eventWeight nor CheckImageShow follows, and clearing m_bLateStart makes the
    /// next Update run LateStart again.
    /// </summary>
    public virtual void Initialize()
    {
        if (m_trackAcceleratePlayerComponent != null)
        {
            m_trackAcceleratePlayerComponent.Init();
            m_trackAcceleratePlayerComponent.enabled = false;
        }
        if (m_buffComponent != null)
        {
            m_buffComponent.Initialize();
            m_buffComponent.enabled = true;
        }
        if (m_defaultSkinComponent != null)
        {
            m_defaultSkinComponent.Initialize();
            m_defaultSkinComponent.enabled = true;
        }

        if (m_vestmentComponent != null)
        {
            m_vestmentComponent.Initialize();
            m_vestmentComponent.enabled = true;
        }

        if (m_haloComponent != null)
        {
            m_haloComponent.Initialize();
            m_haloComponent.enabled = true;
        }

        if (m_trailComponent != null)
        {
            m_trailComponent.Initialize();
            m_trailComponent.enabled = true;
        }

        if (m_chaseComponent != null)
        {
            m_chaseComponent.Initialize();
            m_chaseComponent.enabled = false;
        }

        if (m_skillComponent != null)
        {
            m_skillComponent.Initialize();
            m_skillComponent.enabled = true;
        }

        if (m_clientEffectComponent != null)
        {
            m_clientEffectComponent.Initialize();
            m_clientEffectComponent.enabled = true;
        }

        if (m_nameComponent != null)
        {
            m_nameComponent.Initialize();
            m_nameComponent.enabled = true;
        }

        if (m_emojiComponent != null)
        {
            m_emojiComponent.Init();
            m_emojiComponent.enabled = true;
        }

        BallID = 0;
        // Assigning the property, not the field, also detaches the old player's events.
        RoomPlayer = null;
        m_diameter = 1.0f;
        m_fSpeedOperate = 1.0f;
        m_eventWeight = null;
        m_nWeight = 1;
        m_fSpeed = 1;
        m_bCurrentForceDirDirty = false;
        m_v3MoveDir = Vector3.zero;
        m_fPosZ = 0;
        m_fCreateTime = 0f;
        m_fCumulativeWeightUpdateTime = 0f;
        m_fCorrectPositionX = 0f;
        m_fCorrectPositionY = 0f;
        m_bLateStart = false;
    }

    private void Awake()
    {
        // Helpers are added once per GameObject here, so Initialize only re-initialises them; the
        // chase component is not created here.
        m_defaultSkinComponent = gameObject.AddComponent<DefaultSkinComponent>();
        m_defaultSkinComponent.m_roomBall = this;

        m_vestmentComponent = gameObject.AddComponent<VestmentComponent>();
        m_vestmentComponent.m_roomBall = this;

        m_haloComponent = gameObject.AddComponent<HaloComponent>();
        m_haloComponent.m_roomBall = this;

        m_trailComponent = gameObject.AddComponent<TrailComponent>();
        m_trailComponent.m_roomBall = this;

        m_buffComponent = gameObject.AddComponent<BuffComponent>();
        m_buffComponent.m_roomBall = this;

        m_clientEffectComponent = gameObject.AddComponent<ClientEffectComponent>();
        m_clientEffectComponent.m_roomBall = this;

        m_trackAcceleratePlayerComponent = gameObject.AddComponent<TrackAcceleratePlayer>();
        m_trackAcceleratePlayerComponent.enabled = false;

        m_nameComponent = gameObject.AddComponent<NameComponent>();
        m_nameComponent.m_roomBall = this;

        m_emojiComponent = gameObject.AddComponent<EmojiComponent>();
        m_emojiComponent.m_roomBall = this;

        // Adds the trigger collider that Radius reads.
        InitPhysics();
    }

    private void Start()
    {
    }

    public virtual void LateStart()
    {
        // Runs from the first Update after Awake or Initialize. RoomPlayer must be set by then,
        // because the last line reads its speed multiplier.
        if (m_defaultSkinComponent != null)
        {
            m_defaultSkinComponent.InitDefault();
        }
        if (m_vestmentComponent != null)
        {
            m_vestmentComponent.InitVestment();
        }
        if (m_haloComponent != null)
        {
            m_haloComponent.InitHalo();
        }
        if (m_trailComponent != null)
        {
            m_trailComponent.InitTrail();
        }
        if (m_chaseComponent != null)
        {
            m_chaseComponent.LateStart();
        }
        if (m_nameComponent != null)
        {
            m_nameComponent.Init();
        }
        if (m_emojiComponent != null)
        {
            m_emojiComponent.Init();
        }

        SpeedOperate = RoomPlayer.m_fHideSpeedOperate;
    }

    private void OnAlphaOperate(float f)
    {
        RefreshColor();
    }

    private void OnPlayerSpeedOpearte()
    {
        // Keeps the ball's speed multiplier in step with the player's value whenever the player
        // raises the change.
        SpeedOperate = RoomPlayer.m_fHideSpeedOperate;
    }
    private void OnHideStateOperateEnd()
    {
        _OnHideStateOperateEnd();
    }
    protected virtual void _OnHideStateOperateEnd()
    {
        // The effect plays only when hiding ends with the player visible; subclasses can override
        // this hook.
        if (!m_roomPlayer.HideState)
        {
            AttachEffect(1005, transform, Quaternion.identity, Vector3.one, Vector3.zero);
        }
    }
    private void OnPlayerOnLineOperate(bool bOnLine)
    {
        if (m_chaseComponent != null)
        {
            // Going offline stops chase movement and marks the name offline; coming back online
            // restores both.
            m_chaseComponent.enabled = bOnLine;
        }
        m_nameComponent.SetOffLine(!bOnLine);
    }

    /// <summary>
    /// 刷新颜色
    /// 控制显示隐藏
    /// </summary>
    public void RefreshColor()
    {
        // Unity's overloaded == is true once the GameObject is destroyed, so a destroyed ball is
        // skipped.
        if (gameObject == null)
        {
            return;
        }
        Renderer[] shds = gameObject.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < shds.Length; i++)
        {
            // Only renderers tagged TAG_SINGLEMATERIAL change. Each material takes the player's
            // alpha through _Color's alpha when present, otherwise through an _Alpha float, and
            // any other material is logged.
            if (shds[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
            {

                // Renderer.materials returns a fresh array of per-renderer material instances on
                // each access, so these edits do not touch shared materials.
                for (int j = 0; j < shds[i].materials.Length; j++)
                {
                    if (shds[i].materials[j].HasProperty("_Color"))
                    {
                        Color c = shds[i].materials[j].color;
                        c.a = RoomPlayer.GetAlpha();
                        shds[i].materials[j].SetColor("_Color", c);
                    }
                    else if (shds[i].materials[j].HasProperty("_Alpha"))
                    {
                        shds[i].materials[j].SetFloat("_Alpha", RoomPlayer.GetAlpha());
                    }
                    else
                    {
                        Debug.LogError("Error Material Gameobject Name = " + shds[i].gameObject.name);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 初始化物理属性
    /// </summary>
    private void InitPhysics()
    {
        m_collider = gameObject.AddComponent<CapsuleCollider>();
        // The trigger capsule lies along Z and is 100 local units long, so overlap depends on x
        // and y although balls sit at different Z depths by weight. Its radius scales with the
        // transform; see Radius.
        m_collider.center = Vector3.zero;
        m_collider.radius = 0.055f;
        m_collider.direction = 2; // 朝向Z轴
        m_collider.height = 100;
        m_collider.isTrigger = true;
        m_rd = transform.GetComponent<Renderer>();
    }

    private void InitNormalMoveComponent()
    {
        // Added lazily by Chase; the back-reference is set right away so the component can reach
        // this ball.
        m_chaseComponent = gameObject.AddComponent<ChaseComponent>();
        m_chaseComponent.m_roomBall = this;
    }

	#endregion

	private Renderer m_rd;
    protected virtual void Update()
    {
        // LateStart runs once, on the first Update after Awake or Initialize.
        if (!m_bLateStart)
        {
            m_bLateStart = true;
            LateStart();
        }
        UpdateDiameter();
        UpdateWeight();
    }
    protected void UpdateWeight()
    {
        // Accumulates frame time. Once more than one second has passed since the creation time,
        // one second is consumed, and at most one decay step applies per frame.
        m_fCumulativeWeightUpdateTime += Time.deltaTime;
        if (m_fCumulativeWeightUpdateTime - m_fCreateTime > 1f)
        {
            // At or below the minimum, the tick is consumed without any loss.
            if (GetWeight() <= GameDefine.BALL_MIN_WEIGHT)
            {
                m_fCumulativeWeightUpdateTime -= 1f;
                return;
            }
            m_fCumulativeWeightUpdateTime -= 1f;
            // The per-second rate sums the global attenuation, the player's weaken value and this
            // ball's Weak; e.g. weight 100 at rate 0.02 loses 2 and becomes 98. RoomPlayer must
            // not be null here.
            float rate = GameDefine.ATTENUATION + RoomPlayer.m_fWeaken + Weak;
            float lose = GetWeight() * rate;
            float weightNext = GetWeight() - lose;
            // A step that would fall below the minimum is skipped, not clamped, so the weight
            // stays where it is.
            if (weightNext >= GameDefine.BALL_MIN_WEIGHT)
            {
                SetWeight(weightNext);
            }
        }
    }
    private void UpdateDiameter()
    {
        // Eases the uniform scale toward Diameter by DIAMETERGROWSPEED * Diameter per second and
        // snaps when a step overshoots. Example: scale 1.9, Diameter 2, step 0.3 gives 2.2; Sign(2
        // - 2.2) is -1, not +1, so scale becomes exactly 2. Mathf.Sign(0) is 1, so landing exactly
        // on a shrinking target also snaps to it.
        if (transform.localScale.x != Diameter)
        {
            float d = Mathf.Sign(Diameter - transform.localScale.x);
            float scale = (GameDefine.DIAMETERGROWSPEED * Diameter * Time.deltaTime) * d + transform.localScale.x;
            float f1 = Mathf.Sign(Diameter - scale);
            if (f1 != d)
            {
                scale = Diameter;
            }
            transform.localScale = new Vector3(scale, scale, scale);
        }
    }

    #region 外部接口

    public void TrackPosition(Vector2 position, float fUseTime)
    {
        if (m_chaseComponent != null)
        {
            m_chaseComponent.enabled = false;
        }
        // Z comes from the current weight; TrackEnd re-enables chase when the track completes.
        m_trackAcceleratePlayerComponent.TargetPosition(new Vector3(position.x, position.y, GameDefine.GetZWithWeight(GetWeight())), GameDefine.ROOMBALLINITSPEED, GameDefine.ROOMBALLACCELERATESPPED, TrackEnd, fUseTime, 0f);
        m_trackAcceleratePlayerComponent.enabled = true;
    }
    private void TrackEnd()
    {
        if (m_chaseComponent != null)
        {
            m_chaseComponent.enabled = true;
        }
    }
    public void InitPosition(float x, float y)
    {
        // Uses PosZ, which is 0 after Initialize until SetWeight changes the weight.
        transform.position = new Vector3(x, y, PosZ);
    }

    public void Chase(Vector2 pos, float useTime)
    {
        // The chase component is created on first use.
        if (m_chaseComponent == null)
        {
            InitNormalMoveComponent();
        }
        m_chaseComponent.enabled = true;
        m_chaseComponent.SetTarget(pos, useTime);
    }

    /// <summary>
    /// Only the tracking component stops; the chase component keeps its state.
    /// </summary>
    public void ClearChase()
    {
        if (m_trackAcceleratePlayerComponent != null)
        {
            m_trackAcceleratePlayerComponent.enabled = false;
        }
    }

    public void CorrectPosition(float x, float y, uint serverTime)
    {
        m_fCorrectPositionX = x;
        m_fCorrectPositionY = y;
    }

    public void CheckImageShow()
    {
        if (this.RoomPlayer == null)
        {
            return;
        }
        // The main ball shows its vestment once the player's total weight exceeds the wear weight;
        // within 50 below that, the current choice is kept. With wear weight 200: totals above 200
        // show it, above 150 up to 200 keep whatever is shown, 150 and below show the default
        // skin. Other balls always use the default skin.
        if (BallID == RoomPlayer.MainBallID && RoomPlayer.SumWeight > m_vestmentComponent.m_nWearWeight)
        {
            m_vestmentComponent.SetActive(true);
            m_defaultSkinComponent.SetActive(false);
        }
        else if (BallID == RoomPlayer.MainBallID && RoomPlayer.SumWeight > m_vestmentComponent.m_nWearWeight - 50)
        {
            if (m_vestmentComponent.IsActive())
            {
                m_vestmentComponent.SetActive(true);
                m_defaultSkinComponent.SetActive(false);
            }
            else
            {
                m_vestmentComponent.SetActive(false);
                m_defaultSkinComponent.SetActive(true);
            }
        }
        else
        {
            m_vestmentComponent.SetActive(false);
            m_defaultSkinComponent.SetActive(true);
        }

        // Halo and trail use this ball's own weight, not the player's total.
        m_haloComponent.SetActive(GetWeight() >= m_haloComponent.m_nWearWeight);
        m_trailComponent.SetActive(GetWeight() >= m_trailComponent.m_nWearWeight);
        m_emojiComponent.SetActive(true);
    }

    private void OnMainBallChange(UInt16 ballID)
    {
        CheckImageShow();
    }

    public void UseHandUpSkill(int nSkillID)
    {
        // The id is cast to short for the table lookup; an id not in the table does nothing.
        Protoskill skill = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get((short)nSkillID);
        if (skill == null)
        {
            return;
        }
        PlayAnim(skill.anima);
        // Effects attach at the vestment's transform unless the skill names a child, which
        // GetTagPoint finds.
        Transform tf = m_vestmentComponent.GetTransfrom();
        if (skill.effecttag != string.Empty)
        {
            tf = GetTagPoint(skill.effecttag, transform);
        }
        AttachEffect(skill.effect, tf, Quaternion.identity, Vector3.one, Vector3.zero);
        Vector3 scale = Vector3.one;
        if (skill.targetarea > 0)
        {
            // Range scale example: Diameter 2 and targetarea 3 give calDiameter 3 + 1 = 4, so each
            // axis scales by 2; a targetarea of 0 or less keeps scale 1.
            float calDiameter = skill.targetarea + Diameter / 2;
            scale.x = calDiameter / Diameter;
            scale.y = calDiameter / Diameter;
            scale.z = calDiameter / Diameter;
        }
        AttachEffect(skill.rangeeffect, tf, Quaternion.identity, scale, Vector3.zero);

    }

    public void DoRealSkillEffect(int nSkillID)
    {
        // Same lookup and anchor as UseHandUpSkill, but no animation plays and only the delayed
        // effect attaches, with the range scale.
        Protoskill skill = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get((short)nSkillID);
        if (skill == null)
        {
            return;
        }
        Transform tf = m_vestmentComponent.GetTransfrom();
        if (skill.effecttag != string.Empty)
        {
            tf = GetTagPoint(skill.effecttag, transform);
        }
        Vector3 scale = Vector3.one;
        if (skill.targetarea > 0)
        {
            float calDiameter = skill.targetarea + Diameter / 2;
            scale.x = calDiameter / Diameter;
            scale.y = calDiameter / Diameter;
            scale.z = calDiameter / Diameter;
        }
        AttachEffect(skill.delayeffect, tf, Quaternion.identity, scale, Vector3.zero);
    }

    public void SkillClose(int nSkillID)
    {
        Protoskill skill = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get((short)nSkillID);
        if (skill == null)
        {
            return;
        }
        PlayAnim(skill.anima);
        // Unlike the other skill methods, the default anchor here is the ball's own transform.
        Transform tf = transform;
        if (skill.effecttag != string.Empty)
        {
            tf = GetTagPoint(skill.effecttag, transform);
        }
        AttachEffect(skill.effect, tf, Quaternion.identity, Vector3.one, Vector3.zero);
    }

    /// <summary>
    /// 播放动作接口
    /// </summary>
    /// <param name="strAnim"></param>
    public void PlayAnim(string strAnim)
    {
        // Animations play on the vestment model; without a vestment component this does nothing.
        if (m_vestmentComponent != null)
        {
            m_vestmentComponent.PlayAnim(strAnim);
        }
    }

    public void AttachEffect(int nEffectID, Transform tfTag, Quaternion q, Vector3 scale, Vector3 position)
    {
        if (m_clientEffectComponent != null)
        {
            // Effects belong to the client effect component; they are added here and removed by id
            // in DelEffect.
            m_clientEffectComponent.AddEffect(nEffectID, tfTag, q, scale, position);
        }
    }

    public void DelEffect(int nEffectID)
    {
        if (m_clientEffectComponent != null)
        {
            m_clientEffectComponent.DelEffect(nEffectID);
        }
    }

    public Transform GetTagPoint(string strTag, Transform tfParent)
    {
        Transform ret = null;
        // Depth-first: each child's name is checked, then its subtree, before the next sibling.
        // The first match is returned, or null if none matches, and the parent's own name is never
        // compared.
        for (int i = 0; i < tfParent.childCount; ++i)
        {
            Transform tf = tfParent.GetChild(i);
            if (tf.name == strTag)
            {
                return tf;
            }
            ret = GetTagPoint(strTag, tf);
            if (ret != null)
            {
                break;
            }
        }
        return ret;
    }

    #endregion
}
