/*
 * Drives one ball of the locally controlled player. It builds the ball's rigidbody, movement,
 * merge and skill components, and turns Unity trigger contacts into eat requests sent through
 * ServerMsgMgr. OnTriggerEnter decides at first contact whether to eat an element, spore,
 * surprise, player ball or skin needling. Contacts that cannot be eaten yet are queued in
 * m_listNeedCheckPlayers, which Update re-checks on a countdown until OnTriggerExit removes them.
 * Trigger enter and exit also keep four wall-contact flags and the set of overlapping main-player
 * balls. Start must run before LateStart, which uses the move component created there.
 */
using UnityEngine;
using System.Collections.Generic;
using msg_class;


public class MainRoomBall : RoomBall
{
    /// <summary>
    /// Created in Start by InitMoveComponent on a child object. CurrentForceDir and LateStart read
    /// it without a null check, so they need Start to have run first.
    /// </summary>
    public BallMoveComponent m_moveComponent = null;
    /// <summary>
    /// Added in Start. SetWeight, CanMerge and ResetMerge all tolerate it being null before then.
    /// </summary>
    public MergeComponent m_mergeComponent = null;
    /// <summary>
    /// Wall-contact flags. OnTriggerEnter sets them and OnTriggerExit clears them, matching on the
    /// bound collider's object name, and Initialize resets them.
    /// </summary>
    bool m_bBoundLeft;
    bool m_bBoundRight;
    bool m_bBoundTop;
    bool m_bBoundBottom;
    /// <summary>
    /// IDs of balls tagged TAG_MAINPLAYER that currently overlap this one. Key and value hold the
    /// same ID, so it works as a set: filled on trigger enter and emptied on exit.
    /// </summary>
    Dictionary<ushort, ushort> m_dicPhysicEnterBalls = new Dictionary<ushort, ushort>();
    public Dictionary<ushort, ushort> DicPhysicEnterBalls { get { return m_dicPhysicEnterBalls; } }
    public bool BoundLeft
    {
        get{ return m_bBoundLeft; }
    }
    public bool BoundRight
    {
        get{ return m_bBoundRight; }
    }
    public bool BoundTop
    {
        get{ return m_bBoundTop; }
    }
    public bool BoundBottom
    {
        get{ return m_bBoundBottom; }
    }
    /// <summary>
    /// Read straight from the move component. The setter discards any value, so direction can only
    /// be changed through BallMoveComponent.
    /// </summary>
    public override Vector3 CurrentForceDir
    {
        get
        {
            return m_moveComponent.CurrentDir;
        }
        set{}
    }
    
    public override void SetWeight(float fWeight)
    {
        // The base class stores the weight first, and the merge cooldown is then recomputed from
        // it. Before the merge component exists, only the weight changes.
        base.SetWeight(fWeight);
        //更新分身CD
        if (m_mergeComponent != null) {
            m_mergeComponent.SetMergeCD(GameDefine.ComputeMergeCD(m_nWeight));
        }
    } 
    public Vector2 CurrentForce
    {
        get{ 
            // Falls back to zero while the move component has not been created.
            if (m_moveComponent != null) {
                return m_moveComponent.CurrentForce; 
            }
            return Vector2.zero;
        }
    }
    public bool CanMerge
    {
        get{ return m_mergeComponent != null && m_mergeComponent.IsCanMerge(); }
    }
    public void ResetMerge()
    {
        if (m_mergeComponent != null) {
            m_mergeComponent.ResetMerge();
        }
    }   
    public void Move()
    {
        if (m_moveComponent != null) {
            m_moveComponent.Move();
        }
    }
    /// <summary>
    /// Element IDs eaten while this ball is heavier than BALL_EAT_ELEMENT_CACHE_WIGHT, so they are
    /// not sent one message each. Read and cleared through GetElementCache and ClearElementCache.
    /// </summary>
    List<ushort> m_listElementCache = new List<ushort>();
    /// <summary>
    /// Pending contacts (player balls or skin needlings) that could not be eaten on first touch.
    /// Each entry holds a countdown that Update decrements and re-checks; OnTriggerExit removes the
    /// entry when contact ends.
    /// </summary>
    List<CheckPlayer> m_listNeedCheckPlayers = new List<CheckPlayer>();
    /// <summary>
    /// Dispatches on the other collider's tag, and only the first matching branch runs. Player
    /// eating uses a 1.3 weight ratio: a ball weighing 130 can eat a player ball weighing up to
    /// 100.
    /// </summary>
    void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.CompareTag(GameDefine.TAG_ELEMENT)) {
            if (!RoomPlayer.CanEat()) {
                return;
            }
            Element element = c.transform.GetComponent<Element>();
            element.FlyToPlayer(transform);
            if (element != null) {
                if (m_nWeight > GameDefine.BALL_EAT_ELEMENT_CACHE_WIGHT) {
                    //球体吃豆子太快，使用缓存，一次提交
                    m_listElementCache.Add(element.BallID);
                } else {
                    // At or below the cache threshold, each element is reported to the server at
                    // once.
                    ServerMsgMgr.Instance().Eat(BallID,transform.position.x,transform.position.y,element.BallID,eBallType.eBallType_Element);
                }
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_PLAYER)) {
            RoomBall roomBall = c.transform.GetComponent<RoomBall>();
            // If both players share a non-zero faction and the other player is down to one ball,
            // that ball is never eaten here; it is only queued for a recheck. Faction 0 skips this
            // rule.
            if (RoomPlayer.FactionID!=0 && roomBall.RoomPlayer.FactionID == RoomPlayer.FactionID && roomBall.RoomPlayer.GetPlayerCount()==1) {
                m_listNeedCheckPlayers.Add(new CheckPlayer(eBallType.eBallType_Player,roomBall.BallID,GameDefine.ROOMBALLCHECKSTAYTHINGSTIME));
            } else if (RoomPlayer.CanEat() && roomBall.GetWeight() * 1.3f <= GetWeight()) {
                ((MainRoomPlayer)RoomPlayer).SendCacheElement(); 
                // SendCacheElement is invoked ahead of every player eat message. MainRoomPlayer's
                // own version of it is empty.
                ServerMsgMgr.Instance().Eat(BallID,transform.position.x,transform.position.y,roomBall.BallID,eBallType.eBallType_Player);
            } else {
                // A target that is too heavy, or a player that cannot eat, is queued. The ball can
                // then still be eaten later if it grows heavy enough while touching.
                m_listNeedCheckPlayers.Add(new CheckPlayer(eBallType.eBallType_Player,roomBall.BallID,GameDefine.ROOMBALLCHECKSTAYTHINGSTIME));
            } 
        } else if (c.gameObject.CompareTag(GameDefine.TAG_SKINNEEDLING)) {
            SkinNeedling skinNeedling = c.transform.GetComponent<SkinNeedling>();
            // A needling of weight 50 needs this ball to weigh at least 65; otherwise the needling
            // is queued for a recheck instead.
            if (!RoomPlayer.CanEat() || GetWeight() < skinNeedling.Weight * 1.3f) {
                m_listNeedCheckPlayers.Add(new CheckPlayer(eBallType.eBallType_SkinNeedling,skinNeedling.BallID,GameDefine.ROOMBALLCHECKSTAYTHINGSTIME));
                return;
            }
            // flyPos starts with this ball's own center, followed by flyCount positions spaced
            // evenly on a circle around it.
            List<pos> flyPos = new List<pos>();
            int playerCount = ((MainRoomPlayer)RoomPlayer).GetPlayerCount();
            pos centerPos = new pos();
            centerPos.posx = transform.position.x;
            centerPos.posy = transform.position.y;
            flyPos.Clear();
            flyPos.Add(centerPos);
            // The number of new pieces is limited both by how many more balls the player may hold
            // and by SKINNEEDING_COUNT. If it is zero or less, the loop adds nothing and only the
            // center is sent.
            int flyCount = GameDefine.SPLIT_CHILDMAXCOUNT - playerCount;
            flyCount =Mathf.Min(flyCount,(int)GameDefine.SKINNEEDING_COUNT);
            Vector3 oldDir = Vector3.zero;
            oldDir.x = ((MainRoomPlayer)RoomPlayer).ForceDir.x;
            oldDir.y = ((MainRoomPlayer)RoomPlayer).ForceDir.y;
            oldDir.Normalize();
            // The circle starts at the angle between the player's force direction and the x axis.
            // Each following point advances by a full turn divided by flyCount.
            float barDegree = Vector3.Angle(oldDir,Vector3.right);
            // The radius reaches past this ball's edge by SKINNEEDING_FLYDISTANCE.
            float flyDistance = GameDefine.SKINNEEDING_FLYDISTANCE + Diameter/2;
            float arc = Mathf.PI * 2 /flyCount;
            float degree = 0;
            for (int i=0;i<flyCount;i++) {
                degree = barDegree + arc * i;
                pos toPos = new pos();
                toPos.posx = transform.position.x + flyDistance * Mathf.Cos(degree);
                // Targets are clamped into the scene: from 0.1 up to the scene width on x and the
                // scene height on y.
                toPos.posx = Mathf.Clamp(toPos.posx,0.1f,GameDefine.SCENE_WITH);
                toPos.posy = transform.position.y + flyDistance * Mathf.Sin(degree);
                toPos.posy = Mathf.Clamp(toPos.posy,0.1f,GameDefine.SCENE_HEIGHT);
                flyPos.Add(toPos);
            } 
            ((MainRoomPlayer)RoomPlayer).SendCacheElement();
            ServerMsgMgr.Instance().EatSkinNeeding(BallID,skinNeedling.BallID,transform.position.x,transform.position.y,flyPos);
        } else if (c.gameObject.CompareTag(GameDefine.TAG_SPORE)) {
            if (!RoomPlayer.CanEat()) {
                return;
            }
            Spore spore = c.transform.GetComponent<Spore>();
            // Spores use a strict comparison: this ball's weight must exceed 1.3 times the spore's
            // weight.
            if (spore!=null && m_nWeight > spore.Weight*1.3f) {
                ServerMsgMgr.Instance().Eat(BallID,transform.position.x,transform.position.y,spore.BallID,eBallType.eBallType_Spore);
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_SURPRISE)) {
            if (!RoomPlayer.CanEat()) {
                return;
            }
            Surprise surprise = c.transform.GetComponent<Surprise>();
            if (surprise != null) {
                ServerMsgMgr.Instance().Eat(BallID, transform.position.x, transform.position.y, surprise.BallID, eBallType.eBallType_Surprise);
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_BOUND)) {
            // The wall is identified by the trigger object's name. A bound object with any other
            // name changes no flag.
            if (c.transform.name.Equals(GameDefine.BOUND_LEFT)) {
                m_bBoundLeft = true;
            } else if (c.transform.name.Equals(GameDefine.BOUND_RIGHT)) {
                m_bBoundRight = true;
            } else if (c.transform.name.Equals(GameDefine.BOUND_TOP)) {
                m_bBoundTop = true;
            } else if (c.transform.name.Equals(GameDefine.BOUND_BOTTOM)) {
                m_bBoundBottom = true;
            } else {
                //pass
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_MAINPLAYER)) {
            RoomBall roomBall = c.transform.GetComponent<RoomBall>();
            // The guard keeps Dictionary.Add from throwing when the same ball enters twice.
            if( roomBall != null &&  !m_dicPhysicEnterBalls.ContainsKey(roomBall.BallID))
            {
                m_dicPhysicEnterBalls.Add(roomBall.BallID, roomBall.BallID);
            }
        } else {
        }
    }
    float m_fFixedCheckTriggerTimer = 0f;
    void OnTriggerStay(Collider c)
    {
        // Only resets the timer once it reaches the check interval; the contact itself is not
        // examined here.
        if (m_fFixedCheckTriggerTimer >= GameDefine.ROOMBALLCHECKSTAYTHINGSTIME) {
            m_fFixedCheckTriggerTimer = 0;
            
        }
    }
    void OnTriggerExit(Collider c)
    {
        if (c.gameObject.CompareTag(GameDefine.TAG_MAINPLAYER)) {
            RoomBall roomBall = c.transform.GetComponent<RoomBall>();
            // Removes the ID added on enter; a ball that was never recorded is ignored.
            if(roomBall != null &&  m_dicPhysicEnterBalls.ContainsKey(roomBall.BallID))
            {
                m_dicPhysicEnterBalls.Remove(roomBall.BallID);
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_PLAYER)) {
            RoomBall roomBall = c.transform.GetComponent<RoomBall>();
            if (roomBall != null) {
                // Removes only the first queued entry with this ID, matched by ID whatever its
                // type.
                for (int i = 0; i < m_listNeedCheckPlayers.Count; i++) {
                    if (m_listNeedCheckPlayers[i].BallID == roomBall.BallID) {
                        m_listNeedCheckPlayers.RemoveAt(i);
                        break;
                    }
                }
            }
        } else if (c.gameObject.CompareTag(GameDefine.TAG_SKINNEEDLING)) {
            SkinNeedling skinNeedling = c.transform.GetComponent<SkinNeedling>();
            for (int i = 0; i < m_listNeedCheckPlayers.Count; i++) {
                if (m_listNeedCheckPlayers[i].BallID == skinNeedling.BallID) {
                    m_listNeedCheckPlayers.RemoveAt(i);
                    break;
                }
            }
        } else if (c.transform.tag.Equals(GameDefine.TAG_BOUND)) {
            // Same name-based wall test as on enter, but clearing the flag.
            if (c.transform.name.Equals(GameDefine.BOUND_LEFT)) {
                m_bBoundLeft = false;
            } else if (c.transform.name.Equals(GameDefine.BOUND_RIGHT)) {
                m_bBoundRight = false;
            } else if (c.transform.name.Equals(GameDefine.BOUND_TOP)) {
                m_bBoundTop = false;
            } else if (c.transform.name.Equals(GameDefine.BOUND_BOTTOM)) {
                m_bBoundBottom = false;
            } else {
                //pass
            }
        } else {
        }
    }  
    /// <summary>
    /// Resets contact state for reuse: wall flags, the overlap set, queued rechecks and the element
    /// cache all start empty.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize ();
        m_bBoundLeft = false;
        m_bBoundRight = false;
        m_bBoundTop = false;
        m_bBoundBottom = false;
        m_dicPhysicEnterBalls.Clear();
        m_listNeedCheckPlayers.Clear();
        ClearElementCache();
    }
    void Start()
    {
        // The order of these calls matters. Physics comes first so the rigidbody exists, then
        // movement, then merge (whose cooldown reads the current weight), then skills.
        InitMainPlayerPhysics();
        InitMoveComponent();
        InitMergeComponent();
        InitSkillComponent();
    }
    public override void LateStart()
    {
        base.LateStart();
        // Links the move component back to this ball before initializing it, then resets merge
        // state.
        m_moveComponent.RoomBall = this;
        m_moveComponent.Initialize();
        ResetMerge();
    }
    protected override void Update()
    {
        base.Update();
        // Counts each queued contact down by the frame time. When an entry reaches zero, it is
        // re-checked against the same rules as OnTriggerEnter.
        for (int i=0;i<m_listNeedCheckPlayers.Count;i++) {
            m_listNeedCheckPlayers[i].fLeftTime -= Time.deltaTime;
            if (m_listNeedCheckPlayers[i].fLeftTime <= 0) {
                switch (m_listNeedCheckPlayers[i].BallType) {
                case eBallType.eBallType_SkinNeedling :
                    SkinNeedling skinNeedling = SkinNeedlingMgr.Instance().GetSkinNeeding(m_listNeedCheckPlayers[i].BallID);
                    // If the needling is already gone, the entry is dropped and no further queued
                    // contacts are processed this frame.
                    if (skinNeedling == null) {
                        m_listNeedCheckPlayers.RemoveAt(i);
                        return;
                    }
                    // Still too light: the entry stays with its countdown at or below zero, so it
                    // is re-checked every frame until eaten or until contact ends.
                    if (!RoomPlayer.CanEat() || GetWeight() < skinNeedling.Weight * 1.3f) {
                        continue;
                    }
                    // Same flight-position calculation as the needling branch of OnTriggerEnter;
                    // the two must be changed together.
                    List<pos> flyPos = new List<pos>();
                    int playerCount = RoomPlayer.GetPlayerCount();
                    pos centerPos = new pos();
                    centerPos.posx = transform.position.x;
                    centerPos.posy = transform.position.y;
                    flyPos.Clear();
                    flyPos.Add(centerPos);
                    int flyCount = GameDefine.SPLIT_CHILDMAXCOUNT - playerCount;
                    flyCount =Mathf.Min(flyCount,(int)GameDefine.SKINNEEDING_COUNT);
                    Vector3 oldDir = Vector3.zero;
                    oldDir.x = ((MainRoomPlayer)RoomPlayer).ForceDir.x;
                    oldDir.y = ((MainRoomPlayer)RoomPlayer).ForceDir.y;
                    oldDir.Normalize();
                    float barDegree = Vector3.Angle(oldDir,Vector3.right);
                    float flyDistance = GameDefine.SKINNEEDING_FLYDISTANCE + Diameter/2;
                    float arc = Mathf.PI * 2 /flyCount;
                    float degree = 0;
                    for (int j=0;j<flyCount;j++) {
                        degree = barDegree + arc * j;
                        pos toPos = new pos();
                        toPos.posx = transform.position.x + flyDistance * Mathf.Cos(degree);
                        toPos.posx = Mathf.Clamp(toPos.posx,0.1f,GameDefine.SCENE_WITH);
                        toPos.posy = transform.position.y + flyDistance * Mathf.Sin(degree);
                        toPos.posy = Mathf.Clamp(toPos.posy,0.1f,GameDefine.SCENE_HEIGHT);
                        flyPos.Add(toPos);
                    } 
                    ((MainRoomPlayer)RoomPlayer).SendCacheElement();
                    ServerMsgMgr.Instance().EatSkinNeeding(BallID,skinNeedling.BallID,transform.position.x,transform.position.y,flyPos);
                    // Once the eat message is sent, the entry is removed from the queue.
                    m_listNeedCheckPlayers.RemoveAt(i);
                    break;
                case eBallType.eBallType_Player :
                    RoomBall roomBall = RoomBallMgr.Instance().GetRoomBall(m_listNeedCheckPlayers[i].BallID);
                    if (roomBall == null) {
                        m_listNeedCheckPlayers.RemoveAt(i);
                        return;
                    }
                    // A same-faction target with a single ball restarts the countdown, so it is
                    // re-checked every interval for as long as it touches.
                    if (RoomPlayer.SameFaction(roomBall.RoomPlayer.FactionID) && roomBall.RoomPlayer.GetPlayerCount()==1) {
                        m_listNeedCheckPlayers[i].fLeftTime = GameDefine.ROOMBALLCHECKSTAYTHINGSTIME;
                    } else if (RoomPlayer.CanEat() && roomBall.GetWeight() * 1.3f <= GetWeight())
                    {
                        ((MainRoomPlayer)RoomPlayer).SendCacheElement(); 
                        ServerMsgMgr.Instance().Eat(BallID,transform.position.x,transform.position.y,roomBall.BallID,eBallType.eBallType_Player);
                        m_listNeedCheckPlayers.RemoveAt(i);
                        return;
                    } else {
                        // Not yet edible: the full countdown restarts, rather than checking again
                        // every frame.
                        m_listNeedCheckPlayers[i].fLeftTime = GameDefine.ROOMBALLCHECKSTAYTHINGSTIME;
                    }
                    break;
                default:
                    break;
                }
            }
        }
    }
    void InitMoveComponent()
    {
        // The movement component lives on a child object at the ball's origin with unit scale, so
        // it follows the ball's transform.
        GameObject gameObject = new GameObject("Move");
        gameObject.transform.SetParent(transform);
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        m_moveComponent = gameObject.AddComponent<BallMoveComponent>();
        m_moveComponent.tag = GameDefine.TAG_MOVEPHYSICS;
    } 
    void InitMergeComponent()
    {
        m_mergeComponent = gameObject.AddComponent<MergeComponent>();
        m_mergeComponent.m_roomBall = this;
        // The merge cooldown is set from the weight at creation time; SetWeight updates it
        // afterwards.
        m_mergeComponent.SetMergeCD(GameDefine.ComputeMergeCD(GetWeight()));
    }   
    void InitMainPlayerPhysics()
    {
        m_rigidbody = gameObject.AddComponent<Rigidbody>();
        m_rigidbody.useGravity = false;
        m_rigidbody.freezeRotation = false;
        // Gravity is off, and z position and all rotation axes are frozen, so physics moves the
        // ball only in the x-y plane.
        m_rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        m_collider.radius = 0.53f;//稍微小一点点为了能进箭头范围
    }
    void InitSkillComponent()
    {
        m_skillComponent = gameObject.AddComponent<SkillComponent>();
        m_skillComponent.m_roomBall = this;
    }
    protected override void _OnHideStateOperateEnd()
    {
        // Attaches effect 1005 to this ball when a hide operation ends with the player visible and
        // alive.
        if (RoomPlayer.HideState == false && ((MainRoomPlayer)RoomPlayer).Die == false) {
            AttachEffect(1005, transform,Quaternion.identity,Vector3.one,Vector3.zero);
        }
    }
    public List<ushort> GetElementCache()
    {
        // Returns the live list, not a copy. Callers see later additions, and ClearElementCache
        // empties it for them too.
        return m_listElementCache;
    }
    public void ClearElementCache()
    {
        m_listElementCache.Clear();
    }
}
