/*
 * Singleton cache of the local player's "ZD" group data and of other groups' records, filled by
 * the On… handlers and read back through getters. The handlers update the ID-keyed info
 * dictionary, the recruit and care ID lists, the honor and event lists, and the player's own ID
 * and post. Each one then invokes its matching delegate, if one is set, so subscribers redraw. It
 * also holds selection-match state: the fighter list, the invite list and the match leader.
 * Several handlers switch between ZDFirePanel and ZDMatchWaitingPanel as the match moves between
 * hall and waiting room. GetZDRankList instead builds a ranking from RoomPlayerMgr's current room
 * players.
 */
using System;
using System.Collections.Generic;
public class ZDMgr
{
    private static ZDMgr m_instance;

    /// <summary>
    /// Replaced wholesale by OnGetZDEvent and returned as-is by GetEventList.
    /// </summary>
    private List<msg_class.zhandui_event> m_listEvent = new List<msg_class.zhandui_event>();
    /// <summary>
    /// Group IDs the player follows, filled by InitData and OnGetCareList and edited by the
    /// add/remove handlers.
    /// </summary>
    private List<ulong> m_listCare = new List<ulong>();
    /// <summary>
    /// Group IDs from the latest recruit list; only these have recruit conditions set in
    /// m_dicZDInfo.
    /// </summary>
    private List<ulong> m_listRecruit = new List<ulong>();
    private string m_strSelfZDName = string.Empty;//数据未到来之前，显示自己帮会的名字
    private ulong m_uSelfZDID;//玩家拥有的帮会信息
    /// <summary>
    /// Cache of group info by ID, holding the player's own group under m_uSelfZDID and any other
    /// group that has been viewed or listed.
    /// </summary>
    private Dictionary<ulong, ZDInfo> m_dicZDInfo = new Dictionary<ulong, ZDInfo>();
    private Dictionary<ulong, List<msg_class.zhdui_honor>> m_dicHonorList = new Dictionary<ulong, List<msg_class.zhdui_honor>>();
    /// <summary>
    /// 1 means leader (see IsLeader); every other value is treated as non-leader.
    /// </summary>
    private ushort m_uPost = 0;//玩家自己的帮会职位 
    /// <summary>
    /// Cooldown length, counted from the server timestamp stored in m_uTimeSpanForCoolTime when it
    /// was set.
    /// </summary>
    private ulong m_uCoolTime;
    private ulong m_uTimeSpanForCoolTime;
    /// <summary>
    /// Set when a new-member check notice arrives and cleared once any applicant is permitted or
    /// refused.
    /// </summary>
    private bool m_bNeedNoticeNewmember = false;

    /*1.选拔赛数据*/
    private List<msg_class.zhdui_member> m_listInviteMember = new List<msg_class.zhdui_member>();
    private List<msg_class.match_member> m_listFireMember = new List<msg_class.match_member>();//玩家自己的比赛队员情况

    public delegate void RefreshRecruitList(List<ulong> list);
    public RefreshRecruitList m_eventRecruitList;
    public delegate void ReceiveSelfInfo(ZDInfo info);
    public ReceiveSelfInfo m_eventSelfInfo;
    public delegate void ReceiveOtherInfo(ZDInfo info);
    public ReceiveOtherInfo m_eventOtherInfo;
    public delegate void ReceiveMemberInfo(List<msg_class.zhanduirole> list);
    public ReceiveMemberInfo m_eventMemberInfo;
    public delegate void OnLeaderChanged(ulong uLeader);
    public OnLeaderChanged m_eventLeaderChange;
    public delegate void OnKickMember(ulong uPlayerID);
    public OnKickMember m_eventKickMember;
    public delegate void OnGetNewMembers(List<msg_class.newmember> list);
    public OnGetNewMembers m_eventGetNewMembers;
    public delegate void OnNewMemberOpered(ulong uID);
    public OnNewMemberOpered m_eventOperedNewmember;
    public delegate void OnGetCareListInfo(List<msg_class.zhandui> list);
    public OnGetCareListInfo m_eventGetCareListInfo;
    public delegate void OnRemoveCare(ulong uID);
    public OnRemoveCare m_eventRemoveCare;
    public delegate void OnAddCare(ulong uID);
    public OnAddCare m_eventAddCare;
    public delegate void OnMyZDIDChange(ulong uID);
    public OnMyZDIDChange m_eventZDIDChange;
    public delegate void OnGetMatchInfo();
    public OnGetMatchInfo m_eventGetMatchInfo;
    public delegate void OnNoticeChange(string strNotice);
    public OnNoticeChange m_eventNoticeChange;
    public delegate void OnIconChange(ushort uIcon);
    public OnIconChange m_eventIconChange;

    public delegate void FireMemberChange();
    public FireMemberChange m_eventFireMemberChange;
    public delegate void MatchChangeGamename(ulong uID, string strName);
    public MatchChangeGamename m_eventMatchChangename;
    public delegate void MatchLeaderChange();
    public MatchLeaderChange m_eventMatchLeaderChange;
    public delegate void OnStartMatchWaiting(List<msg_class.waitting_member> list, bool bStartSure);
    public OnStartMatchWaiting m_eventMatchWaiting;
    /// <summary>
    /// Match team leader ID; 0 after ResetMatchInfo.
    /// </summary>
    ulong m_uMatchLeader = 0;

    public ZDMgr()
    {

    }

    /// <summary>
    /// Lazily creates the single instance on first call; there is no locking.
    /// </summary>
    public static ZDMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new ZDMgr();
            m_instance.Awake();
        }
        return m_instance;
    }

    void Awake()
    {
    }

    /// <summary>
    /// Clears the same caches as Reset. The care list and the cached own-group name, ID and post
    /// are left untouched.
    /// </summary>
    public void Init()
    {
        m_listRecruit.Clear();
        m_listCare.Clear();
        m_dicZDInfo.Clear();
        m_listEvent.Clear();


        // Empties each honor list object before dropping the dictionary, so callers still holding
        // one of those lists see it empty.
        foreach(var data in m_dicHonorList)
        {
            data.Value.Clear();
        }
        m_dicHonorList.Clear();
    }

    public void Reset()
    {
        m_listRecruit.Clear();
        m_listCare.Clear();
        m_dicZDInfo.Clear();
        m_listEvent.Clear();


        foreach (var data in m_dicHonorList)
        {
            data.Value.Clear();
        }
        m_dicHonorList.Clear();
    }

    /// <summary>
    /// Sets the login-time state. uNewNotice and uState are flags compared against 1, and the
    /// cooldown starts counting from the current server timestamp.
    /// </summary>
    public void InitData(ulong uMyID, List<ulong> listCare, string strName, uint uCoolTime, ushort uNewNotice, ushort uPost,ushort uState,ulong uMatchLeader)
    {
        m_uSelfZDID = uMyID;
        // Keeps the caller's list object itself, so later care edits change that list too.
        m_listCare = listCare;
        m_strSelfZDName = strName;
        m_uCoolTime = uCoolTime;
        m_bNeedNoticeNewmember = uNewNotice == 1;
        m_uPost = uPost;
        m_uTimeSpanForCoolTime = TimeSynchronization.ServerTimestamp;
        m_uMatchLeader = uMatchLeader;
        //进入选拔赛比赛过程中需要调到倒计时页面
        if (uState == 1)
        {
            ZDMatchWaitingPanel.Instance().SetEnable(true);
        }
    }

    public void RefreshCoolTime(uint uCoolTime)
    {
        m_uCoolTime = uCoolTime;
        m_uTimeSpanForCoolTime = TimeSynchronization.ServerTimestamp;
    }


    /// <summary>
    /// Remaining cooldown in server-time units. Example: cooldown 60 set at time 1000; at 1030 the
    /// elapsed time is 30, so 30 remains. At 1070 the elapsed 70 exceeds 60, so 0 is returned.
    /// </summary>
    public ulong GetLeftCoolTime()
    {
        if ((TimeSynchronization.ServerTimestamp - m_uTimeSpanForCoolTime) > m_uCoolTime)
        {
            return 0;
        }
        else
        {
            return m_uCoolTime - (TimeSynchronization.ServerTimestamp - m_uTimeSpanForCoolTime);
        }
    }

    /// <summary>
    /// Caches the new group and makes the player its leader. Dictionary.Add throws if that ID is
    /// already cached.
    /// </summary>
    public void OnCreateZD(ZDInfo info)
    {
        m_uSelfZDID = info.nID;
        m_uPost = (ushort)1;//玩家自己为帮会长

        m_dicZDInfo.Add(m_uSelfZDID, info);

        if (m_eventZDIDChange != null)
        {
            m_eventZDIDChange(m_uSelfZDID);
        }
    }

    /// <summary>
    /// On approval it records the ID and asks the server for the group's info before notifying
    /// listeners. On rejection it only shows notice 13012.
    /// </summary>
    public void OnJoinZD(ulong uID, bool bChecked)
    {
        if (bChecked)
        {
            m_uSelfZDID = uID;
            ServerMsgMgr.Instance().RequestZhanduiInfo(uID);

            if (m_eventZDIDChange != null)
            {
                m_eventZDIDChange(uID);
            }
        }
        else
        {
            NoticeMgr.Instance().Notice(13012);
        }
    }

    public void OnExitZD()
    {
        m_uSelfZDID = 0;
        if (m_eventZDIDChange != null)
        {
            m_eventZDIDChange(m_uSelfZDID);
        }
    }

    public void OnGetMineZDInfo(ZDInfo info)
    {
        if (m_dicZDInfo.ContainsKey(info.nID))
        {
            // Stores under the player's own ID, not under info.nID.
            m_dicZDInfo[m_uSelfZDID] = info;
        }
        else
        {
            m_dicZDInfo.Add(m_uSelfZDID, info);
        }
        if (m_eventSelfInfo != null)
        {
            m_eventSelfInfo(info);
        }
    }

    /// <summary>
    /// Caches another group's info. When the group is already cached, it keeps the chktype and
    /// needgrade that OnGetRecruitList wrote.
    /// </summary>
    public void OnGetOtherZDInfo(ZDInfo info)
    {
        if (m_dicZDInfo.ContainsKey(info.nID))
        {
            //查看信息不带招募条件, 沿用招募列表里的
            info.chktype = m_dicZDInfo[info.nID].chktype;
            info.needgrade = m_dicZDInfo[info.nID].needgrade;
            m_dicZDInfo[info.nID] = info;
        }
        else
        {
            m_dicZDInfo.Add(info.nID, info);
        }
        if (m_eventOtherInfo != null)
        {
            m_eventOtherInfo(info);
        }
    }

    public void OnChangeNotice(string strNotice)
    {
        if (m_eventNoticeChange != null)
        {
            m_eventNoticeChange(strNotice);
        }
    }

    /// <summary>
    /// Updates the cached icon only if the own group is cached; the event fires either way.
    /// </summary>
    public void OnChangeIcon(ushort uIcon)
    {
        if (m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            m_dicZDInfo[m_uSelfZDID].uIconID = uIcon;
        }
        if (m_eventIconChange != null)
        {
            m_eventIconChange(uIcon);
        }
    }

    /// <summary>
    /// Rebuilds the recruit ID list in server order. A cached group gets only its recruit
    /// conditions refreshed. An unknown group gets a new entry built from the list item, with
    /// leader ID and score set to 0 and an empty notice.
    /// </summary>
    public void OnGetRecruitList(List<msg_class.zhandui>list)
    {
        m_listRecruit.Clear();
        for (int i = 0; i < list.Count; ++i)
        {
            m_listRecruit.Add(list[i].zhanduiid);
            if (m_dicZDInfo.ContainsKey(list[i].zhanduiid))
            {
                ZDInfo info = m_dicZDInfo[list[i].zhanduiid];
                info.chktype = list[i].chktype;
                info.needgrade = list[i].needgrade;
            }
            else
            {
                ZDInfo info = new ZDInfo();
                info.chktype = list[i].chktype;
                info.needgrade = list[i].needgrade;
                info.nID = list[i].zhanduiid;
                info.strLeaderName = list[i].leader;
                info.strName = list[i].zhanduiname;
                info.strNotice = string.Empty;
                info.uCurNum = list[i].members;
                info.uFansNum = list[i].attentions;
                info.uIconID = list[i].icon;
                info.uLeaderID = 0;
                info.uLevel = list[i].level;
                info.uMaxNum = list[i].maxnum;
                info.uRankNum = list[i].rankno;
                info.uScore = 0;
                m_dicZDInfo.Add(info.nID, info);
            }
        }
        if (m_eventRecruitList != null)
        {
            m_eventRecruitList(m_listRecruit);
        }
    }


    public void OnGetMembersInfo(List<msg_class.zhanduirole> list)
    {
        if (m_eventMemberInfo != null)
        {
            m_eventMemberInfo(list);
        }
    }

    public void OnGetNewMember(List<msg_class.newmember> list)
    {
        if (m_eventGetNewMembers != null)
        {
            m_eventGetNewMembers(list);
        }
    }

    //处理申请者
    public void OnPermitedPlayer(ulong uPlayerID, ulong uZDId)
    {
        // Any handled applicant clears the pending new-member flag.
        m_bNeedNoticeNewmember = false;
        if(m_eventOperedNewmember!=null)
        {
            m_eventOperedNewmember(uPlayerID);
        }

        // When the permitted applicant is the local player, this also runs the join path, which
        // fetches the group info.
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            OnJoinZD(uZDId, true);
        }
    }
    public void OnRefusedPlayer(ulong uPlayerID,string strName)
    {
        m_bNeedNoticeNewmember = false;
        
        if (m_eventOperedNewmember != null)
        {
            m_eventOperedNewmember(uPlayerID);
        }

        // Only the local player sees the refusal text, with strName filled into notice 13013's
        // format string.
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            string strInfo = string.Format(NoticeMgr.Instance().GetNoticeString(13013), strName);
            NoticeMgr.Instance().Notice(strInfo);
        }
    }

    //T踢帮会成员
    public void KickMemberInMyZD(ulong uID)
    {
        // If the local player is the one kicked, the preview panel closes and a notice is shown.
        // The kick event fires only for other members.
        if (uID == AccountInfoMgr.Instance().PlayerID)
        {
            ZDYulanPanel.Instance().SetEnable(false);
            NoticeMgr.Instance().Notice(13002);
        }
        else
        {
            if (m_eventKickMember != null)
            {
                m_eventKickMember(uID);
            }
        }
    }

    //帮会长转让
    public void OnChangeLeaderInMyZD(ulong uLeader)
    {
        if (m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            m_dicZDInfo[m_uSelfZDID].uLeaderID = uLeader;
        }
        m_uPost = 0;
        NoticeMgr.Instance().Notice(13003);
        ZDMemberOperPanel.Instance().SetEnable(false);

        if (m_eventLeaderChange != null)
        {
            m_eventLeaderChange(uLeader);
        }
    }


    /// <summary>
    /// Runs when another member takes over. The local post becomes 1 only if the new leader ID is
    /// the local player's.
    /// </summary>
    public void OnGetNewLeader(string strOriName,ulong uLeader)
    {
        if(m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            m_dicZDInfo[m_uSelfZDID].uLeaderID = uLeader;
        }
        m_uPost = (ushort)( uLeader == AccountInfoMgr.Instance().PlayerID ? 1 : 0);
        string str = strOriName + NoticeMgr.Instance().GetNoticeString(13004);
        NoticeMgr.Instance().Notice(str);


        if (m_eventLeaderChange != null)
        {
            m_eventLeaderChange(uLeader);
        }
    }

    public void OnGetNewmemberCheckNotice()
    {

        m_bNeedNoticeNewmember = true;
    }

    public bool NeedNoticeCheckMember()
    {
        return m_bNeedNoticeNewmember;
    }

    public ulong GetMyID() { return m_uSelfZDID; }
    /// <summary>
    /// Prefers the cached info name. Before that info arrives it falls back to the name from
    /// InitData while the player has a nonzero group ID; with no group it returns an empty string.
    /// </summary>
    public string GetMyZDName()
    {
        if (m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            return m_dicZDInfo[m_uSelfZDID].strName;
        }
        if (m_uSelfZDID != 0)
        {
            return m_strSelfZDName;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns 0 when the player has no group or its info is not cached yet.
    /// </summary>
    public int GetSelfIcon()
    {
        if (m_uSelfZDID != 0 && m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            ZDInfo info = m_dicZDInfo[m_uSelfZDID];
            return info.uIconID;
        }
        return 0;
    }

    /// <summary>
    /// A zero ID is ignored. For a known ID the old list object is emptied and then replaced by the
    /// new one.
    /// </summary>
    public void OnAddHonorList(ulong uID,List<msg_class.zhdui_honor> list)
    {
        if (uID == 0)
        {
            return;
        }
        if(m_dicHonorList.ContainsKey(uID))
        {
            m_dicHonorList[uID].Clear();
            m_dicHonorList[uID] = list;
        }
        else
        {
            m_dicHonorList.Add(uID, list);
        }
    }

    /// <summary>
    /// Rebuilds the care ID list from the server list. The ZDInfo built for each item is not stored
    /// in m_dicZDInfo.
    /// </summary>
    public void OnGetCareList(List<msg_class.zhandui> listInfo)
    {
        m_listCare.Clear();
        for(int i=0;i<listInfo.Count;++i)
        {
            m_listCare.Add(listInfo[i].zhanduiid);
            ZDInfo info = new ZDInfo();
            msg_class.zhandui msg = listInfo[i];
            info.uLeaderID = 0;
            info.strLeaderName = msg.leader;
            info.nID = msg.zhanduiid;
            info.strName = msg.zhanduiname;
            info.strNotice = string.Empty;
            info.uCurNum = msg.members;
            info.uMaxNum = msg.maxnum;
            info.uFansNum = (ushort)msg.attentions;
            info.uIconID = msg.icon;
            info.uLevel = msg.level;
            info.uRankNum = msg.rankno;
            info.uScore = 0;
        }
        if(m_eventGetCareListInfo!=null)
        {
            m_eventGetCareListInfo(listInfo);
        }
    }

    public bool IsCared(ulong uID)
    {
        return m_listCare.Contains(uID);
    }

    //招募条件只有招募列表里的战队才有
    public bool IsRecruit(ulong uID)
    {
        return m_listRecruit.Contains(uID);
    }

    public bool IsLeader()
    {
        return m_uPost == 1;
    }


    //新加入一个关注帮会
    public void OnAddResetCareList(ulong uID)
    {
        // No duplicate check, so an ID can be added twice.
        m_listCare.Add(uID);
        if (m_eventAddCare != null)
        {
            m_eventAddCare(uID);
        }
    }

    //移除帮会
    public void OnRemoveList(ulong uID)
    {
        // List.Remove drops only the first match. The remove event fires even when the ID was not
        // in the list.
        if (m_listCare.Contains(uID))
        {
            m_listCare.Remove(uID);
        }
        if (m_eventRemoveCare != null)
        {
            m_eventRemoveCare(uID);
        }
    }

    public ZDInfo GetZDInfo(ulong uID)
    {
        if(m_dicZDInfo.ContainsKey(uID))
        {
            return m_dicZDInfo[uID];
        }
        return null;
    }

    public List<msg_class.zhdui_honor> GetHonorList(ulong uID)
    {
        if(m_dicHonorList.ContainsKey(uID))
        {
            return m_dicHonorList[uID];
        }
        return null;
    }


    /// <summary>
    /// The ID is not used; the one cached event list is always returned.
    /// </summary>
    public List<msg_class.zhandui_event> GetEventList(ulong uID)
    {
        return m_listEvent;
    }

    public void OnGetZDEvent(List<msg_class.zhandui_event> list)
    {
        m_listEvent = null;
        m_listEvent = list;
    }

    /// <summary>
    /// 根据排名，获取帮会效果图片
    /// </summary>
    /// <param name="uRank">帮会排名</param>
    /// <returns>对应的图片地址</returns>
    public string GetIconnameWithRank(ushort uRank)
    {
        if (uRank > 50)
        {
            return string.Empty;
        }
        else if (uRank <= 50 && uRank > 10)
        {
            return "zd_rank5";
        }
        else if (uRank <= 10 && uRank > 3)
        {
            return "zd_rank4";
        }
        else if(uRank <=3 &&uRank>0)
        {
            if (uRank == 3)
            {
                return "zd_rank3";
            }
            else if (uRank == 2)
            {
                return "zd_rank2";
            }
            else
            {
                return "zd_rank1";
            }
        }
        else
        {
            return string.Empty;
        }
    }
    /// <summary>
    /// 选拔赛信息
    /// </summary>
    public void InitMatchInfo(List<msg_class.match_member> listFire,List< msg_class.zhdui_member> listInvite,ulong uLeader ,ZDInfo myInfo)
    {
        ZDMatchWaitingPanel.Instance().SetEnable(false);
        ZDFirePanel.Instance().SetEnable(true);
        // Empties the previous list objects before taking the new ones, which affects any caller
        // still holding them from the getters.
        m_listFireMember.Clear();
        m_listInviteMember.Clear();
        m_listFireMember = listFire;
        m_listInviteMember = listInvite;
        m_uMatchLeader = uLeader;
        OnGetMineZDInfo(myInfo);
        if (m_eventGetMatchInfo != null)
        {
            m_eventGetMatchInfo();
        }
    }

    /// <summary>
    /// Adds the fighter, and if that role is in the invite list sets its state to 0.
    /// RemoveFireMember sets it back to 1.
    /// </summary>
    public void AddFireMember(msg_class.match_member info)
    {
        m_listFireMember.Add(info);
        msg_class.zhdui_member member = m_listInviteMember.Find(o => o.roleid == info.roleid);
        if (member != null)
        {
            member.state = 0;
        }
        if (m_eventFireMemberChange != null)
        {
            m_eventFireMemberChange();
        }
    }

    public void RemoveFireMember(ulong uID)
    {
        // If the local player leaves, all match state is reset and no change event fires.
        if (uID == AccountInfoMgr.Instance().PlayerID)
        {
            ResetMatchInfo();
        }
        else
        {
            msg_class.match_member originate = m_listFireMember.Find(o => o.roleid == uID);
            if (originate != null)
            {
                m_listFireMember.Remove(originate);
                msg_class.zhdui_member member = m_listInviteMember.Find(o => o.roleid == uID);
                if (member != null)
                {
                    member.state = 1;
                }
                if (m_eventFireMemberChange != null)
                {
                    m_eventFireMemberChange();
                }
            }
        }
    }

    /// <summary>
    /// Renames only a member who is in the fighter list; the event fires only in that case.
    /// </summary>
    public void ChangeGameNameInMatch(ulong uID, string strName)
    {
        msg_class.match_member player = m_listFireMember.Find(o => o.roleid == uID);
        if (player != null)
        {
            player.gamename = strName;
            if (m_eventMatchChangename != null)
            {
                m_eventMatchChangename(uID, strName);
            }
        }
    }

    public void MatchTeamChangeLeader(ulong uNewLeader)
    {
        m_uMatchLeader = uNewLeader;
        if (m_eventMatchLeaderChange != null)
        {
            m_eventMatchLeaderChange();
        }
    }

    public void ResetMatchInfo()
    {
        m_uMatchLeader = 0;
        m_listFireMember.Clear();
        m_listInviteMember.Clear();
    }

    public ulong GetMatchLeaderID()
    {
        return m_uMatchLeader;
    }

    public List<msg_class.match_member> GetFireMemberList()
    {
        return m_listFireMember;
    }

    public List<msg_class.zhdui_member> GetCanInviteList()
    {
        return m_listInviteMember;
    }

    public bool IsInMatchFighterList(ulong uID)
    {
        msg_class.match_member info = m_listFireMember.Find(o => o.roleid == uID);
        return info != null;
    }

    /// <summary>
    /// Moves from the hall to the waiting room; BackToMatchHall reverses the panel switch.
    /// </summary>
    public void ChangeToMatch()
    {
        ZDFirePanel.Instance().SetEnable(false);
        ZDMatchWaitingPanel.Instance().SetEnable(true);
    }

    public void MatchWaiting(List<msg_class.waitting_member> members,ushort uStartRoom)
    {
        if (m_eventMatchWaiting != null)
        {
            // A start-room value of 1 becomes true for subscribers.
            m_eventMatchWaiting(members, uStartRoom == 1);
        }
    }

    /// <summary>
    /// The panels switch back even when the own group is not cached. In that case the score, rank,
    /// lists and event are skipped.
    /// </summary>
    public void BackToMatchHall(uint uScore,uint uRankNo,List<msg_class.zhdui_member> members, List<msg_class.match_member> matchMember)
    {
        ZDFirePanel.Instance().SetEnable(true);
        ZDMatchWaitingPanel.Instance().SetEnable(false);
        if (!m_dicZDInfo.ContainsKey(m_uSelfZDID))
        {
            return;
        }
        ZDInfo info = m_dicZDInfo[m_uSelfZDID];
        // The casts keep only the low 16 bits, e.g. a score of 70000 becomes 4464.
        info.uScore = (ushort)uScore;
        info.uRankNum = (ushort)uRankNo;
        m_listInviteMember = members;
        m_listFireMember = matchMember;
        if (m_eventGetMatchInfo != null)
        {
            m_eventGetMatchInfo();
        }
    }

    /// <summary>
    /// Groups the current room players by group ID and sums their weights. The bracketed name comes
    /// from the first player seen for each ID. Example: players with (group 5, weight 10), (group
    /// 5, weight 4) and (group 7, weight 12) give group 5 at 14 first, then group 7 at 12.
    /// </summary>
    public List<FactionInfo> GetZDRankList()
    {
        Dictionary<ulong, FactionInfo> dicZDOldRank = new Dictionary<ulong, FactionInfo>();
        var roomPlayer = RoomPlayerMgr.Instance().GetAllRoomPlayer();
        foreach (var kv in roomPlayer)
        {
            if (dicZDOldRank.ContainsKey(kv.Value.ZD_ID))
            {
                dicZDOldRank[kv.Value.ZD_ID].uWeight += kv.Value.SumWeight;
            }
            else
            {
                FactionInfo rankinfo = new FactionInfo();
                rankinfo.uID = kv.Value.ZD_ID;
                rankinfo.strName = "[" + kv.Value.ZD_Name + "]";
                rankinfo.uWeight = kv.Value.SumWeight;
                dicZDOldRank.Add(kv.Value.ZD_ID, rankinfo);
            }
        }

        List<FactionInfo> rankList = new List<FactionInfo>();
        foreach (var kv in dicZDOldRank)
        {
            rankList.Add(kv.Value);
        }

        if (rankList.Count > 1)
        {
            rankList.Sort(delegate (FactionInfo x, FactionInfo y)
            {
                // Negating the comparison sorts the list by weight, heaviest first.
                return -x.uWeight.CompareTo(y.uWeight);
            }
            );
        }

        return rankList;
    }
}
