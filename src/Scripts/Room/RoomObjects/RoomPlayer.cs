/*
 * Represents one player in a room as a list of ball IDs, whose RoomBall objects are held by
 * RoomBallMgr. Total weight, weighted center and bounding rect are computed lazily from those
 * balls behind dirty flags. Update re-marks center and rect every frame, and ball creation,
 * deletion and weight events re-mark the weight. Setting ListSkins resolves skin protos and
 * asynchronously loads base skin, vestment, trail and halo prefabs as inactive children. Each load
 * registers its materials for alpha control and then initialises the matching component on every
 * existing ball. Hide state runs a countdown timer that Update decrements; GetAlpha turns it into
 * an alpha that reaches the shared materials through m_eventAlphaOperate, which is subscribed in
 * Start.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Common;

/// <summary>
/// 房间中的玩家
/// </summary>
public class RoomPlayer : MonoBehaviour
{
    /// <summary>
    /// 玩家ID
    /// </summary>
    private ulong m_lPlayerID;
    public ulong PlayerID
    {
        get { return m_lPlayerID; }
        set { m_lPlayerID = value; }
    }

    /// <summary>
    /// 名字
    /// </summary>
    private string m_strName;
    /// <summary>
    /// The name object is built only on the first assignment, while m_gobjLoadObjectName is still
    /// null. Later assignments change m_strName but update neither the TextMesh nor the balls' name
    /// components.
    /// </summary>
    public string StrName
    {
        get { return m_strName; }
        set 
        {
            m_strName = value;
            if (m_gobjLoadObjectName == null)
            {
                GameObject goname = GameObject.Instantiate(Resources.Load("UI/namecomponent") as GameObject);
                goname.transform.parent = transform;
                // Places the name object one unit up on the player's local y axis, with a tiny
                // negative z offset.
                goname.transform.localPosition = new Vector3(0, 1, -0.001f);
                goname.transform.localScale = Vector3.one;
                goname.transform.localRotation = Quaternion.identity;
                m_gobjLoadObjectName = goname;

                //设置名字
                TextMesh tm = m_gobjLoadObjectName.GetComponent<TextMesh>();
                // The text combines FactionID with the name, so FactionID must be set before the
                // first name assignment for the faction to appear in it.
                tm.text = FactionMgr.GetFactionString(FactionID, m_strName);
                // Left inactive; this setter never activates it.
                m_gobjLoadObjectName.SetActive(false);

                // Registers the name object's materials for alpha control. Renderers tagged
                // TAG_SINGLEMATERIAL and empty slots are skipped. The key is the NameSpitInstance
                // form of the material name plus the renderer's GameObject name, and only the
                // first material per key is kept.
                Renderer[] updateRenderers = goname.GetComponentsInChildren<Renderer>();;
                for (int i = 0; i < updateRenderers.Length; ++i)
                {
                    if (updateRenderers[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
                    {
                        continue;
                    }
                    for (int j = 0; j < updateRenderers[i].sharedMaterials.Length; ++j)
                    {
                        if (updateRenderers[i].sharedMaterials[j] == null)
                             continue;
                        string key = GameDefine.NameSpitInstance(updateRenderers[i].sharedMaterials[j].name);
                        key += updateRenderers[i].gameObject.name;
                        if (!m_dicShareMaterials.ContainsKey(key))
                        {
                            // Stores renderer.materials, which Unity instantiates per renderer, so
                            // alpha changes affect only this player's copies and not the shared
                            // assets.
                            m_dicShareMaterials.Add(key, updateRenderers[i].materials[j]);
                        }
                    }
                }
                // Applies the current alpha at once, so the new materials don't show at full
                // opacity until the next alpha event.
                RefreshShareMaterialsAlpha();

                // Only balls that already exist are initialised here; balls created after the
                // first name assignment are not touched by this setter.
                for (int i = 0; i < m_listBalls.Count; i++)
                {
                    RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
                    if (ball != null)
                    {
                        ball.m_nameComponent.Init();
                        ball.m_nameComponent.SetRoomName(m_strName);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 皮肤ID
    /// </summary>
    private List<int> m_listSkins = null;
    /// <summary>
    /// Each ID is resolved through ProtoskinMgrTable. IDs with no proto are ignored, unknown types
    /// are ignored, and for a repeated type the last entry wins. Slots missing from a new list keep
    /// their previous proto. Assigning null throws at Count.
    /// </summary>
    public List<int> ListSkins
    {
        get { return m_listSkins; }
        set 
        {
            m_listSkins = value;
            for (int i = 0; i < m_listSkins.Count; i++)
            {
                Protoskin mProtoskin = Singleton<ProtoManager>.instance.ProtoskinMgrTable.get(m_listSkins[i]);
                if (mProtoskin != null)
                {
                    switch (mProtoskin.type)
                    {
                        case (int)eSkinType.eSkinType_Halo:
                            m_protoSkinHalo = mProtoskin;
                            break;
                        case (int)eSkinType.eSkinType_Spore:
                            m_protoSpore = mProtoskin;
                            break;
                        case (int)eSkinType.eSkinType_Trail:
                            m_protoSkinTrail = mProtoskin;
                            break;
                        case (int)eSkinType.eSkinType_BaseImage:
                            m_protoSkinImage = mProtoskin;

                            break;
                        default:
                            break;
                    }
                }
            }
            // Runs after the protos are resolved because the loader reads BaseImage, Trail and
            // Halo. It also reads Vestment, so ClothesID must be set before ListSkins for the
            // vestment to load. Each assignment starts a fresh set of loads.
            InitPlayerComponentToShareMaterials();
        }
    }

    private short m_sLifes;
    public short Lifes
    {
        get { return m_sLifes; }
        set 
        {
            // Compares the old value with the new one before overwriting it; for example, going
            // from 2 to 3 lives gives bAdd true, and going from 3 to 2 gives false.
            bool bAdd = m_sLifes < value;
            m_sLifes = value;

            // Ball displays are refreshed only in the HONGBAO and SHENGCUN room types; in other
            // rooms the count is just stored.
            if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_HONGBAO || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
            {
                RefreshXin(bAdd);
            }
        }
    }

    /// <summary>
    /// 可复活次数
    /// </summary>
    private int m_nLifeTimes;
    public int LifeTimes
    {
        get { return m_nLifeTimes; }
        set { m_nLifeTimes = value; }
    }

    /// <summary>
    /// Backing field for MainBallID.
    /// </summary>
    private ushort m_nMainBall;
    /// <summary>
    /// 皮肤
    /// </summary>
    public GameObject m_gObjLoadObjectDefaultSkin;
    public GameObject m_gobjLoadObjectVestmentSkin;
    public GameObject m_gobjLoadObjectHalo;
    public GameObject m_gobjLoadObjectTrail;
    public GameObject m_gobjLoadObjectName;
    public delegate void EventSkillChange(Protoskill ps);
    /// <summary>
    /// Raised by the Skill setter with the new skill.
    /// </summary>
    public EventSkillChange m_eventSkillChange;
    private Protoskin m_protoSkinHalo;
    private Protoskin m_protoSkinImage;
    private Protoskin m_protoSkinTrail;
    private Protoskin m_protoSpore;
    /// <summary>
    /// 装备外观 ID
    /// </summary>
    private short m_nClothesID;
    private Protoclothes m_protoClothes;
    /// <summary>
    /// 技能
    /// </summary>
    private Protoskill m_protoSkill;
    /// <summary>
    /// 阵营
    /// </summary>
    private ushort m_nFactionid;
    /// <summary>
    /// FactionID is read by SameFaction, by the name text and by GetAlpha in team rooms.
    /// </summary>
    public ushort FactionID
    {
        get { return m_nFactionid; }
        set { m_nFactionid = value; }
    }
    
    /// <summary>
    /// 帮派名
    /// </summary>
    private ulong m_uZDID;
    public ulong ZD_ID
    {
        get { return m_uZDID; }
        set { m_uZDID = value; }
    }
    private string m_strZDName=string.Empty;
    public string ZD_Name
    {
        get { return m_strZDName; }
        set { m_strZDName = value; }
    }

    private ushort m_uZDIcon;
    public ushort ZD_Icon
    {
        get { return m_uZDIcon; }
        set { m_uZDIcon = value; }
    }

    /// <summary>
    /// Faction 0 never matches, not even another 0. For example, 0 and 0 give false, while 3 and 3
    /// give true.
    /// </summary>
    public bool SameFaction(ushort factionID)
    {
        if (m_nFactionid == 0)
            return false;
        return m_nFactionid == factionID;
    }

    /// <summary>
    /// 活动称号
    /// </summary>
    private ushort m_nCharmrankno;
    public ushort Charmrankno
    {
        get { return m_nCharmrankno; }
        set { m_nCharmrankno = value; }
    }

    /// <summary>
    /// 老玩家福利称号特效
    /// </summary>
    public int GetTitleEffectLevel()
    {
        // 1名
        if (Charmrankno == 1)
        {
            // Ranks 1 to 3 map to levels 1 to 3, and wider rank bands map to 4, 5 and 6. For
            // example, rank 7 returns 4 and rank 15 returns 5.
            return 1;
        }
        // 2名
        if (Charmrankno == 2)
        {
            return 2;
        }
        // 3名
        if (Charmrankno == 3)
        {
            return 3;
        }
        // 4-10名
        if (Charmrankno > 3 && Charmrankno <= 10)
        {
            return 4;
        }
        // 11-20
        if (Charmrankno > 10 && Charmrankno <= 20)
        {
            return 5;
        }
        // 21-30
        if (Charmrankno > 20 && Charmrankno <= 30)
        {
            return 6;
        }

        // Rank 0 and any rank above 30 give 0; for example, 31 returns 0.
        return 0;
    }

    /// <summary>
    /// 当前中心（世界坐标系）
    /// </summary>
    private Vector2 m_center = Vector2.zero;

    /// <summary>
    /// 中心脏标记
    /// </summary>
    protected bool m_bCenterDirty = true;

    /// <summary>
    /// Update sets the dirty flag every frame, so the center is recomputed at most once per frame,
    /// on the first read after Update.
    /// </summary>
    public Vector2 Center
    {
        get
        {
            if (m_bCenterDirty)
            {
                ComputeCenter();
            }
            return m_center;
        }
    }

    /// <summary>
    /// 计算中心
    /// </summary>
    private void ComputeCenter()
    {
        // Weighted mean of ball positions: the sum of position times weight, divided by SumWeight.
        // For example, a ball at x=0 with weight 1 and a ball at x=4 with weight 3 give (0+12)/4 =
        // 3. Balls the manager no longer has are skipped, as they are in ComputeSumWeight. With no
        // live balls the center stays at zero.
        m_center.x = 0;
        m_center.y = 0;
        int count = 0;
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall roomball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (roomball == null)
            {
                continue;
            }
            count++;
            m_center.x += roomball.transform.position.x * roomball.GetWeight();
            m_center.y += roomball.transform.position.y * roomball.GetWeight();
        }
        if (count > 0)
        {
            m_center /= SumWeight;
        }
        m_bCenterDirty = false;
    }

    /// <summary>
    /// Index of the fallback base skin, used by DefalutSkin when no base-image skin proto is set.
    /// </summary>
    private int m_nRandDefault = 1;

    /// <summary>
    /// The base skin is always loaded, using the default path when there is no BaseImage proto.
    /// Vestment, trail and halo load only when their protos exist. Each callback sets its own
    /// GameObject field and adds to m_dicShareMaterials, and first key wins in the dictionary.
    /// </summary>
    private void InitPlayerComponentToShareMaterials()
    {
        // 基础皮肤
        string path = DefalutSkin;
        if (BaseImage != null)
        {
            path = BaseImage.prefab;
        }
        ResLoadMgr.Instance().LoadRes(path, BundleResType.BundleResType_Prefab, (BundleRes br) =>
            {
                GameObject go = GameObject.Instantiate(br.m_resObj) as GameObject;
                // Assigning transform.parent keeps the world scale by rewriting the local scale.
                // Saving and restoring localScale makes the prefab's authored scale apply relative
                // to the player instead.
                Vector3 v3 = go.transform.localScale;
                go.transform.parent = transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = v3;
                go.SetActive(false);
                // Must be assigned before the balls' InitDefault runs below, because those
                // components look for the loaded skin on the player.
                m_gObjLoadObjectDefaultSkin = go;
                // Same registration rule as for the name object: skip TAG_SINGLEMATERIAL renderers
                // and empty slots, key by material name plus renderer name, and keep the first
                // material per key.
                Renderer[] updateRenderers = go.GetComponentsInChildren<Renderer>();;

                for (int i = 0; i < updateRenderers.Length; ++i)
                {
                    if (updateRenderers[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
                    {
                        continue;
                    }
                    for (int j = 0; j < updateRenderers[i].sharedMaterials.Length; ++j)
                    {
                        if (updateRenderers[i].sharedMaterials[j] == null)
                            continue;
                        string key = GameDefine.NameSpitInstance(updateRenderers[i].sharedMaterials[j].name);
                        key += updateRenderers[i].gameObject.name;
                        if (!m_dicShareMaterials.ContainsKey(key))
                        {
                            m_dicShareMaterials.Add(key, updateRenderers[i].materials[j]);
                        }
                    }
                }
                RefreshShareMaterialsAlpha();
                for (int i = 0; i < m_listBalls.Count; i++)
                {
                    RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
                    if (ball != null)
                    {
                        // Only balls existing when the load completes are initialised here.
                        ball.m_defaultSkinComponent.InitDefault();
                    }
                }
            });

        //服饰外观
        if (Vestment != null)
        {
            // Vestment comes from the clothes proto selected by ClothesID, not from the skin list.
            ResLoadMgr.Instance().LoadRes(Vestment.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
                {
                    GameObject go = GameObject.Instantiate(br.m_resObj) as GameObject;
                    Vector3 v3 = go.transform.localScale;
                    go.transform.parent = transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = v3;
                    go.SetActive(false);
                    m_gobjLoadObjectVestmentSkin = go;
                    Renderer[] updateRenderers = go.GetComponentsInChildren<Renderer>();;
                    for (int i = 0; i < updateRenderers.Length; ++i)
                    {
                        if (updateRenderers[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
                        {
                            continue;
                        }
                        for (int j = 0; j < updateRenderers[i].sharedMaterials.Length; ++j)
                        {
                            if (updateRenderers[i].sharedMaterials[j] == null)
                                continue;
                            string key = GameDefine.NameSpitInstance(updateRenderers[i].sharedMaterials[j].name);
                            key += updateRenderers[i].gameObject.name;
                            if (!m_dicShareMaterials.ContainsKey(key))
                            {
                                m_dicShareMaterials.Add(key, updateRenderers[i].materials[j]);
                            }
                        }
                    }
                    RefreshShareMaterialsAlpha();
                    for (int i = 0; i < m_listBalls.Count; i++)
                    {
                        RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
                        if (ball != null)
                        {
                            // Existing balls attach the vestment now that
                            // m_gobjLoadObjectVestmentSkin is set.
                            ball.m_vestmentComponent.InitVestment();
                        }
                    }
                });
        }

        //尾巴

        if (Trail != null)
        {
            // Trail prefab, loaded and registered in the same way as the base skin.
            ResLoadMgr.Instance().LoadRes(Trail.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
                {
                    GameObject go = GameObject.Instantiate(br.m_resObj) as GameObject;
                    Vector3 v3 = go.transform.localScale;
                    go.transform.parent = transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = v3;
                    go.SetActive(false);
                    m_gobjLoadObjectTrail = go;
                    Renderer[] updateRenderers = go.GetComponentsInChildren<Renderer>();;
                    for (int i = 0; i < updateRenderers.Length; ++i)
                    {
                        if (updateRenderers[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
                        {
                            continue;
                        }
                        for (int j = 0; j < updateRenderers[i].sharedMaterials.Length; ++j)
                        {
                            if (updateRenderers[i].sharedMaterials[j] == null)
                                continue;
                            string key = GameDefine.NameSpitInstance(updateRenderers[i].sharedMaterials[j].name);
                            key += updateRenderers[i].gameObject.name;
                            if (!m_dicShareMaterials.ContainsKey(key))
                            {
                                m_dicShareMaterials.Add(key, updateRenderers[i].materials[j]);
                            }
                        }
                    }
                    RefreshShareMaterialsAlpha();
                    for (int i = 0; i < m_listBalls.Count; i++)
                    {
                        RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
                        if (ball != null)
                        {
                            // Existing balls initialise their trail component from
                            // m_gobjLoadObjectTrail.
                            ball.m_trailComponent.InitTrail();
                        }
                    }
                });
        }

        // 光环
        if (Halo != null)
        {
            // Halo prefab, loaded and registered in the same way as the base skin.
            ResLoadMgr.Instance().LoadRes(Halo.prefab, BundleResType.BundleResType_Prefab, (BundleRes br) =>
                {
                    GameObject go = GameObject.Instantiate(br.m_resObj) as GameObject;
                    Vector3 v3 = go.transform.localScale;
                    go.transform.parent = transform;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = v3;
                    go.SetActive(false);
                    m_gobjLoadObjectHalo = go;
                    Renderer[] updateRenderers = go.GetComponentsInChildren<Renderer>();;
                    for (int i = 0; i < updateRenderers.Length; ++i)
                    {
                        if (updateRenderers[i].gameObject.tag.Equals(GameDefine.TAG_SINGLEMATERIAL))
                        {
                            continue;
                        }
                        for (int j = 0; j < updateRenderers[i].sharedMaterials.Length; ++j)
                        {
                            if (updateRenderers[i].sharedMaterials[j] == null)
                                continue;
                            string key = GameDefine.NameSpitInstance(updateRenderers[i].sharedMaterials[j].name);
                            key += updateRenderers[i].gameObject.name;
                            if (!m_dicShareMaterials.ContainsKey(key))
                            {
                                m_dicShareMaterials.Add(key, updateRenderers[i].materials[j]);
                            }
                        }
                    }
                    RefreshShareMaterialsAlpha();
                    for (int i = 0; i < m_listBalls.Count; i++)
                    {
                        RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
                        if (ball != null)
                        {
                            // Existing balls initialise their halo component from
                            // m_gobjLoadObjectHalo.
                            ball.m_haloComponent.InitHalo();
                        }
                    }
                });
        }
    }

    public Protoskill Skill
    {
        get { return m_protoSkill; }
        // Fires m_eventSkillChange on every assignment, even when the value is null or unchanged.
        set 
        {
            m_protoSkill = value;
            if (m_eventSkillChange!=null)
            {
                m_eventSkillChange(Skill);
            }
        }
    }

    public Protoskin Halo
    {
        get { return m_protoSkinHalo; }
    }

    public Protoskin BaseImage
    {
        get { return m_protoSkinImage; }
    }

    public string DefalutSkin
    {
        // Formats the index with at least two digits; for example, 7 gives "default_07" and 12
        // gives "default_12".
        get { return string.Format("default_{0:D2}", m_nRandDefault); }
    }

    public void SetDefaultSkinID(int nID)
    {
        m_nRandDefault = nID;
    }

    public Protoskin Trail
    {
        get { return m_protoSkinTrail; }
    }

    public Protoskin Spore
    {
        get { return m_protoSpore; }
    }

    public short ClothesID
    {
        get { return m_nClothesID; }
        // A value of 0 stores the ID but leaves the previous clothes proto and skill in place. If
        // the lookup finds nothing, m_protoClothes becomes null and Skill keeps its old value. If
        // it succeeds, Skill takes whatever the skill table returns for the clothes' skillid, and
        // its event fires.
        set 
        {
            m_nClothesID = value;
            if (m_nClothesID != 0)
            {
                m_protoClothes = Singleton<ProtoManager>.instance.ProtoClothesMrgTable.get(ClothesID);
                if (m_protoClothes != null)
                {
                    Skill = Singleton<ProtoManager>.instance.ProtoSkillMgrTable.get(m_protoClothes.skillid);
                }
            }
        }
    }

    public Protoclothes Vestment
    {
        get { return m_protoClothes; }
    }

    /// <summary>
    /// 世界规划长度
    /// </summary>
    private float m_nSumWeight;
    /// <summary>
    /// 周长脏标记
    /// </summary>
    private bool m_bSumWeightDirty = true;
    /// <summary>
    /// Recomputed only after CreateBall, DeleteBall, ClearBall or a ball weight event marks it
    /// dirty; Update does not invalidate it.
    /// </summary>
    public float SumWeight
    {
        get 
        {
            if (m_bSumWeightDirty)
            {
                ComputeSumWeight();
            }
            return m_nSumWeight;
        }
    }

    /// <summary>
    /// 活动矩形信息
    /// </summary>
    private Rect m_rect = new Rect();
    /// <summary>
    /// 脏标记
    /// </summary>
    protected bool m_bRectDirty = true;
    /// <summary>
    /// Update sets the dirty flag every frame, so the rect is rebuilt on the first read after each
    /// Update.
    /// </summary>
    public Rect Rect
    {
        get
        {
            if (m_bRectDirty)
            {
                ComputeRect();
            }
            return m_rect;
        }
    }
    /// <summary>
    /// 计算活动矩形范围
    /// </summary>
    private void ComputeRect()
    {
        // With no balls, or a missing first ball, the method returns without clearing the flag.
        // The previous rect is returned, and the computation is retried on every read.
        if (m_listBalls.Count < 1)
        {
            return;
        }
        RoomBall roomball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[0]);
        if (roomball == null)
        {
            return;
        }
        // Seeds the rect from the first ball and grows it to the union of every live ball's rect.
        // For example, (x 0..1, y 0..1) and (x 2..3, y -1..0) give x 0..3, y -1..1.
        m_rect = roomball.GetRect();
        for (int i = 1; i < m_listBalls.Count; i++)
        {
            RoomBall rb = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (rb == null)
            {
                continue;
            }
            Rect r = rb.GetRect();
            m_rect.xMin = Mathf.Min(r.xMin, m_rect.xMin);
            m_rect.xMax = Mathf.Max(r.xMax, m_rect.xMax);
            m_rect.yMin = Mathf.Min(r.yMin, m_rect.yMin);
            m_rect.yMax = Mathf.Max(r.yMax, m_rect.yMax);
        }

        m_bRectDirty = false;
    }

    /// <summary>
    /// 隐形状态
    /// </summary>
    private bool m_bHideState;
    public bool HideState
    {
        get { return m_bHideState; }
        // The event fires with the new flag before SetHideState has reset the duration and timer,
        // so a handler reading GetAlpha still sees the old timing.
        set 
        {
            m_bHideState = value;
            if (m_eventHideStateOperate != null)
            {
                m_eventHideStateOperate(m_bHideState);
            }
        }
    }

    public delegate void EventHideStateOperate(bool bHide);
    public EventHideStateOperate m_eventHideStateOperate;
    /// <summary>
    /// 隐形状态定时器
    /// </summary>
    private float m_fHideStateOperateTimer;
    /// <summary>
    /// Full duration of the current fade; GetAlpha divides the remaining timer by it.
    /// </summary>
    private float m_fHideStateOperate = 1f;
    public float m_fWeaken;
    /// <summary>
    /// 相关联的隐身的皮肤
    /// </summary>
    public void SetHideState(bool bState, float fLeftTime, float weaken, float fSpeedOperate)
    {
        m_fWeaken = weaken;
        HideState = bState;
        m_fHideStateOperate = fLeftTime;
        m_fHideSpeedOperate = fSpeedOperate;
        if (m_fHideStateOperate <= 0)
        {
            // A non-positive duration still gets a 0.1 second timer so Update raises
            // m_eventHideOperateEnd. With a duration of 0, GetAlpha's ratio is 0.1/0, which is
            // infinite, and is clamped to 1.
            m_fHideStateOperateTimer = 0.1f;
        }
        else
            m_fHideStateOperateTimer = m_fHideStateOperate;

        if (m_eventAlphaOperate != null)
        {
            m_eventAlphaOperate(GetAlpha());
        }

        if (m_eventSpeedOperate != null)
        {
            m_eventSpeedOperate();
        }
    }



    public delegate void AlphaStateOperate(float f);
    public AlphaStateOperate m_eventAlphaOperate;

    public float m_fHideSpeedOperate = 1f;
    public delegate void PlayerSpeedOperate();
    public PlayerSpeedOperate m_eventSpeedOperate;

    /// <summary>
    /// An offline player is always 0.5. While hidden, the ratio timer/duration falls toward 0 as
    /// the timer runs down, so the player fades out. While visible, 1 minus that ratio rises to 1,
    /// so the player fades in. For example, hidden with duration 2 and timer 0.5 gives 0.25.
    /// </summary>
    public virtual float GetAlpha()
    {
        if (!OnLine)
            return 0.5f;

        float a = 1.0f;
        if (m_bHideState)
        {
            a = m_fHideStateOperateTimer / m_fHideStateOperate;
        }
        else
        {
            a = 1.0f - m_fHideStateOperateTimer / m_fHideStateOperate;
        }

        // Catches the division by a zero duration, and the infinities it produces in both
        // branches.
        if (float.IsInfinity(a))
        {
            a = 1.0f;
        }

        // With no main player, no remapping is done.
        MainRoomPlayer mainPlayer = RoomPlayerMgr.Instance().GetMainRoomPlayer();

        if (mainPlayer != null)
        {
            if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_TEAM)
            {

                if (FactionID == mainPlayer.FactionID)
                {
                    // A teammate of the main player in team rooms is remapped to 0.5..1, so it
                    // never drops below half visible; for example, 0.25 becomes 0.625.
                    a = a * 0.5f + 0.5f;
                }
            }
            else if (AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SINGLE || AccountInfoMgr.Instance().RoomType == GameDefine.ROOMTYPE_SHENGCUN)
            {
                // In single and survival rooms only the main player's own balls get the 0.5..1
                // remap.
                if (PlayerID == mainPlayer.PlayerID)
                {
                    a = a * 0.5f + 0.5f;
                }
            }
        }

        return a;
    }

    /// <summary>
    /// A player cannot eat while hidden, or during the fade-in after unhiding, until the timer
    /// reaches zero.
    /// </summary>
    public bool CanEat()
    {
        return !m_bHideState && m_fHideStateOperateTimer <= 0;
    }

    /// <summary>
    /// Center and rect are invalidated every frame because balls move. While the timer runs, alpha
    /// is pushed every frame. m_eventHideOperateEnd fires once, on the frame the timer crosses
    /// zero, because after that the timer is no longer above zero.
    /// </summary>
    protected virtual void Update()
    {
        m_bCenterDirty = true;
        m_bRectDirty = true;
        if (m_fHideStateOperateTimer > 0)
        {
            m_fHideStateOperateTimer -= Time.deltaTime;
            if (m_eventAlphaOperate != null)
            {
                m_eventAlphaOperate(GetAlpha());
            }
            if (m_fHideStateOperateTimer <= 0)
            {
                if (m_eventHideOperateEnd != null)
                    m_eventHideOperateEnd();
            }
        }
    }

    /// <summary>
    /// Subscribed in Start. It ignores f and recomputes through GetAlpha, so the values OnLine
    /// passes do not reach the materials directly.
    /// </summary>
    private void EventAlphaStateOperate(float f)
    {
        RefreshShareMaterialsAlpha();
    }

    /// <summary>
    /// 刷新共享材质的透明度
    /// </summary>
    private void RefreshShareMaterialsAlpha()
    {
        // GetAlpha is called once per material. Materials with neither a _Color nor an _Alpha
        // property are logged and left unchanged.
        foreach (KeyValuePair<string, Material> pair in m_dicShareMaterials)
        {
            if (pair.Value.HasProperty("_Color"))
            {
                Color c = pair.Value.color;
                c.a = GetAlpha();
                pair.Value.SetColor("_Color", c);
            }
            else if (pair.Value.HasProperty("_Alpha"))
            {
                pair.Value.SetFloat("_Alpha", GetAlpha());
            }
            else
            {
                Debug.LogError("Error Material Material Name = " + pair.Key);
            }
        }
    }

    public delegate void HideOperateEnd();
    public HideOperateEnd m_eventHideOperateEnd;

    protected bool m_bIsDie;
    /// <summary>
    /// DeleteBall writes m_bIsDie directly, so an override of this setter does not run when the
    /// last ball is removed.
    /// </summary>
    public virtual bool Die
    {
        set
        {
            m_bIsDie = value;
        }
        get
        {
            return m_bIsDie;
        }
    }

    /// <summary>
    /// 主球变化
    /// </summary>
    /// <param name="ballID">The ball ID.</param>
    public delegate void EventMainBallChange(ushort ballID);
    
    /// <summary>
    /// 主球变化事件
    /// </summary>
    public EventMainBallChange m_mainBallChange;

    /// <summary>
    /// 共享材质
    /// </summary>
    public Dictionary<string, Material> m_dicShareMaterials = new Dictionary<string, Material>();

    /// <summary>
    /// 小球ID列表
    /// </summary>
    protected List<ushort> m_listBalls = new List<ushort>();

    /// <summary>
    /// 添加小球
    /// </summary>
    /// <param name="ballID"></param>
    public virtual RoomBall CreateBall(ushort ballID)
    {
        // The manager creates the ball with this player as owner. The ball is then tagged,
        // layered, named after its ID and reset under the player's transform.
        RoomBall ball = RoomBallMgr.Instance().CreateRoomBall(ballID, this);
        ball.gameObject.tag = GameDefine.TAG_PLAYER;
        ball.gameObject.layer = LayerMask.NameToLayer(GameDefine.NORMALPLAYER_LAYER);
        ball.gameObject.name = ballID.ToString();

        ball.transform.SetParent(transform);
        ball.transform.localPosition = Vector3.zero;
        ball.transform.localScale = Vector3.one;
        ball.transform.localRotation = Quaternion.identity;
        // Weight changes on the ball mark SumWeight dirty through BallWeight.
        ball.m_eventWeight += BallWeight;

        m_listBalls.Add(ballID);
        m_bSumWeightDirty = true;
        return ball;
    }

    public bool IsSelf(ushort ballID)
    {
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            if (m_listBalls[i] == ballID)
            {
                return true;
            }
        }
        return false;
    }

    public ushort MainBallID
    {
        get { return m_nMainBall; }
        set 
        {
            m_nMainBall = value;
            if (m_mainBallChange != null)
            {
                m_mainBallChange(m_nMainBall);
            }
        }
    }

    /// <summary>
    /// 删除小球
    /// </summary>
    /// <param name="ballID"></param>
    public virtual void DeleteBall(ushort ballID)
    {
        // The ID leaves the list before the manager destroys the ball. Removing the last ball
        // marks the player dead. The manager call and the count check still run when the ID was
        // not in the list.
        m_listBalls.Remove(ballID);
        RoomBallMgr.Instance().DeleteRoomBall(ballID);
        m_bSumWeightDirty = true;
        if (m_listBalls.Count <= 0)
        {
            m_bIsDie = true;
        }
    }

    /// <summary>
    /// 清除所有小球
    /// </summary>
    public void ClearBall()
    {
        // Unlike DeleteBall, this does not set m_bIsDie.
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBallMgr.Instance().DeleteRoomBall(m_listBalls[i]);
        }
        m_listBalls.Clear();
        m_bSumWeightDirty = true;
    }

    /// <summary>
    /// 获取小球数量
    /// </summary>
    public int GetPlayerCount()
    {
        return m_listBalls.Count;
    }

    /// <summary>
    /// 获取小球IDs
    /// </summary>
    public List<ushort> GetBalls()
    {
        // Returns the live list itself, so callers that change it also change this player's balls
        // without setting any dirty flag.
        return m_listBalls;
    }

    /// <summary>
    /// 计算周长
    /// </summary>
    private void ComputeSumWeight()
    {
        // Sums the weights of the balls the manager still holds; missing balls add nothing.
        m_nSumWeight = 0;
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall rb = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (rb == null)
            {
                continue;
            }
            m_nSumWeight += rb.GetWeight();
        }
        m_bSumWeightDirty = false;
    }

    /// <summary>
    /// The ball ID and new weight are not used; any change simply invalidates the cached total.
    /// </summary>
    protected virtual void BallWeight(ushort ballID, float w)
    {
        m_bSumWeightDirty = true;
    }

    /// <summary>
    /// The Init methods set their fields without raising any event, unlike HideState and
    /// SetHideState.
    /// </summary>
    public void InitHideState(bool b)
    {
        m_bHideState = b;
    }
    public void InitWeaken(float f)
    {
        m_fWeaken = f;
    }
    public void InitHideSpeedOperate(float f)
    {
        m_fHideSpeedOperate = f;
    }

    /// <summary>
    /// 恢复在线
    /// </summary>
    public delegate void EventOnLine(bool bOn);
    public EventOnLine m_eventOnLine;
    private bool m_bOnLine = true;
    /// <summary>
    /// Pushes a fixed alpha of 1 or 0.5 to the alpha handlers, then raises m_eventOnLine.
    /// </summary>
    public bool OnLine
    {
        get { return m_bOnLine; }
        set
        {
            m_bOnLine = value;
            if (m_eventAlphaOperate != null)
            {
                m_eventAlphaOperate(m_bOnLine ? 1.0f : 0.5f);
            }
            if (m_eventOnLine != null)
            {
                m_eventOnLine(m_bOnLine);
            }
        }
    }

    void Start()
    {
        // Until Start runs, alpha events do not refresh the shared materials through this handler;
        // the load callbacks call RefreshShareMaterialsAlpha directly instead.
        m_eventAlphaOperate += EventAlphaStateOperate;
    }

    /// <summary>
    /// 改变红包
    /// </summary>
    /// <param name="bAdd"></param>
    private void RefreshXin(bool bAdd)
    {
        // Each live ball's name component shows the current life count. Effect 2006 is attached at
        // a fixed offset from the name component only when lives increased.
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null)
            {
                ball.m_nameComponent.SetXin(m_sLifes, bAdd);

                if (bAdd)
                {
                    ball.AttachEffect(2006, ball.m_nameComponent.transform, Quaternion.identity, Vector3.one, new Vector3(0.4f, 0.5f, -0.5f));
                }
            }
        }
    }

    /// <summary>
    /// Average offset from the point to the balls. For example, balls at (2,0) and (4,0) with point
    /// (0,0) give (3,0). The divisor is the full list count, so a ball the manager no longer has
    /// contributes zero but still counts.
    /// </summary>
    public Vector2 ArgDir(Vector2 v2Point)
    {
        Vector2 v2 = Vector2.zero;
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null)
            {
                v2.x += (ball.transform.position.x - v2Point.x);
                v2.y += (ball.transform.position.y - v2Point.y);
            }
        }

        if (m_listBalls.Count > 0)
        {
            v2.x /= m_listBalls.Count;
            v2.y /= m_listBalls.Count;
        }
        return v2;
    }

    /// <summary>
    /// 用来判断玩家是否在屏幕内, 仅对本地玩家有用
    /// </summary>
    public bool HasBallInViewPort()
    {
        // Only each ball's center position is tested against Camera.main, and the bounds are
        // strict, so a ball exactly on a viewport edge doesn't count. The loop stops at the first
        // ball that is inside.
        bool result = false;
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null)
            {
                Vector3 sp = Camera.main.WorldToViewportPoint(ball.transform.position);
                if (sp.x < 1 && sp.x > 0 && sp.y < 1 && sp.y > 0)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    public void UseEmoji(int id)
    {
        for (int i = 0; i < m_listBalls.Count; i++)
        {
            RoomBall ball = RoomBallMgr.Instance().GetRoomBall(m_listBalls[i]);
            if (ball != null)
            {
                // Every live ball shows the same emoji.
                ball.m_emojiComponent.DoEmoji(id);
            }
        }
    }

    public delegate void EventSkillActive(bool bActive);
    public EventSkillActive m_eventSkillActive;
}
