/*
 * Drives a match lobby screen. One panel shows the player's own team record, four member slots and
 * a scrollable list of people who can be invited, and two MonoBehaviour helpers fill each slot and
 * each invite row. Awake subscribes to match-manager and activity-manager events, each event
 * rebuilds the view from manager state, and OnDestroy removes the subscriptions. Enabling the
 * panel clears old rows, asks for activity data and starts a once-per-second keep-alive message
 * that stops when the panel is disabled. Buttons send leave, start, kick, invite and rename
 * requests to the server manager and do not change local state directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using msg_class;

/// <summary>
/// Awake stores the live panel in m_instance, which Instance() returns; it is null until Awake has
/// run.
/// </summary>
public class ZDFirePanel : UIPanel
{
    private Button m_btnBack;

    private Transform m_tfZDIconBg;
    private ZDIconContainer m_conIcon;
    private Text m_textZDName;
    private Text m_textZDID;
    private Text m_textScore;
    private Text m_textRank;

    private Transform m_tfInviteParent;
    private Transform m_tfInviteTemp;
    /// <summary>
    /// Pool of invite rows, created on demand and only ever hidden, so later refreshes reuse them.
    /// </summary>
    private List<ZDFireInviteContainer> m_listInviteMember = new List<ZDFireInviteContainer>();
    private Transform m_tfCtrlMember;
    private Transform m_tfNoInviteFlag;

    private Button m_btnExit;
    private Button m_btnStart;
    /// <summary>
    /// Awake builds exactly TeamMemberCount slots. Slot 0 always holds the local player, and slots
    /// 1 and up hold the others in list order.
    /// </summary>
    private List<ZDFireMemberContainer> m_listFireMember = new List<ZDFireMemberContainer>();
    /// <summary>
    /// Also the minimum member count that makes the Start button interactable.
    /// </summary>
    private const int TeamMemberCount = 4;

    private Object m_objIcon;

    private const ushort uStateOrgi = 1;

    private Text m_textOpenTime;
    private static ZDFirePanel m_instance;
    private bool m_bInit = false;
    public ZDFirePanel()
    { }
    public static ZDFirePanel Instance()
    {
        return m_instance;
    }
    void Awake()
    {
        m_instance = this;
        m_btnBack = transform.Find("ButtonBack").GetComponent<Button>();
        // The back button sends the same leave request as the Exit button before hiding the panel.
        m_btnBack.onClick.AddListener(() =>
        {
            ServerMsgMgr.Instance().ZDOutMatch();
            SetEnable(false);
        });
        m_tfZDIconBg = transform.Find("bg/Info/IconBg");
        // Template for the single team icon created next, so it must load before NewIconContainer
        // runs.
        m_objIcon = Resources.Load("UI/ZDIconContainer");
        m_conIcon = NewIconContainer();
        m_textZDName = transform.Find("bg/Info/Name").GetComponent<Text>();
        m_textZDID = transform.Find("bg/Info/Text").GetComponent<Text>();
        m_textScore = transform.Find("bg/Info/Score").GetComponent<Text>();
        m_textRank = transform.Find("bg/Info/Rank").GetComponent<Text>();

        m_textOpenTime = transform.Find("Bottom/OpenTime").GetComponent<Text>();

        m_tfNoInviteFlag = transform.Find("bg/none");
        m_tfInviteParent = transform.Find("bg/Scroll View/Viewport/Content");
        m_tfInviteTemp = m_tfInviteParent.Find("Member");
        // The scene's "Member" row stays hidden as a template; visible rows are clones made by
        // NewInviteContainer.
        m_tfInviteTemp.gameObject.SetActive(false);
        m_tfCtrlMember = transform.Find("Bottom/CtrlMember");
        m_btnExit = m_tfCtrlMember.Find("ButtonExit").GetComponent<Button>();
        m_btnExit.onClick.AddListener(OnClickExit);
        m_btnStart = m_tfCtrlMember.Find("ButtonStart").GetComponent<Button>();
        m_btnStart.onClick.AddListener(OnClickStart);
        for (int i = 0; i < TeamMemberCount; ++i)
        {
            Transform fireMemberParent = transform.Find("bg/Player/Member" + i);
            ZDFireMemberContainer fireContainer = fireMemberParent.gameObject.AddComponent<ZDFireMemberContainer>();
            // Only slot 0 gets the editable name field and the random-name button; the other slots
            // show a read-only name.
            fireContainer.SetMainPlayer(i == 0);
            m_listFireMember.Add(fireContainer);
        }
        // Each subscription here has a matching removal in OnDestroy, so the managers stop calling
        // this panel after it is destroyed.
        ZDMgr.Instance().m_eventGetMatchInfo += Refresh;
        ZDMgr.Instance().m_eventFireMemberChange += Refresh;
        ZDMgr.Instance().m_eventMatchChangename += RefreshPlayerRoomName;
        ZDMgr.Instance().m_eventMatchLeaderChange += RefreshLeaderState;
        FireHallMgr.Instance().m_eventDataChange += RefreshLimitTime;
    }
    void OnDestroy()
    {
        ZDMgr.Instance().m_eventGetMatchInfo -= Refresh;
        ZDMgr.Instance().m_eventFireMemberChange -= Refresh;
        ZDMgr.Instance().m_eventMatchChangename -= RefreshPlayerRoomName;
        ZDMgr.Instance().m_eventMatchLeaderChange -= RefreshLeaderState;
        FireHallMgr.Instance().m_eventDataChange -= RefreshLimitTime;
    }

    void RefreshLimitTime()
    {
        // With no activity entry for this room type, the previous time text stays.
        FireActivety data = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_ZDMATCH, 0);
        if (data == null)
        {
            return;
        }
        m_textOpenTime.text = StrTimeInfo(data);
    }

    private bool CheckLimitTime()
    {
        // Compares the server timestamp with the activity's absolute start and end seconds,
        // inclusive at both ends. With start 1000 and end 2000, the times 1000 and 2000 pass and
        // 2001 fails. A missing entry also counts as closed.
        FireActivety data = FireHallMgr.Instance().GetDataWithModel(GameDefine.ROOMTYPE_ZDMATCH, 0);
        if (data != null)
        {
            if (TimeSynchronization.ServerTimestamp >= data.uStartTime && TimeSynchronization.ServerTimestamp <= data.uEndTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }

    System.DateTime ConverIntDataTime(uint d)
    {
        System.DateTime converTime = System.DateTime.MinValue;
        // Reads d as seconds since the Unix epoch and returns local clock time.
        converTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0)).AddSeconds(d);
        return converTime;
    }
    /// <summary>
    /// Formats only the time of day of start and end. If the end hour is before the start hour,
    /// e.g. 20:00:00 to 02:00:00, the next-day wording is used. If hour, minute and second all
    /// match, e.g. 00:00:00 to 00:00:00, the all-day text replaces both formats.
    /// </summary>
    string StrTimeInfo(FireActivety fa)
    {
        int startHour = ConverIntDataTime(fa.uStartTime).Hour;
        int endHour = ConverIntDataTime(fa.uEndTime).Hour;

        int startM = ConverIntDataTime(fa.uStartTime).Minute;
        int endM = ConverIntDataTime(fa.uEndTime).Minute;

        int startSecond = ConverIntDataTime(fa.uStartTime).Second;
        int endSecond = ConverIntDataTime(fa.uEndTime).Second;
        string strTimeFormat = string.Format("每日{0:d2}:{1:d2}:{2:d2} 至 {3:d2}:{4:d2}:{5:d2}", startHour, startM, startSecond, endHour, endM, endSecond);
        if (endHour < startHour)
        {
            strTimeFormat = string.Format("每日{0:d2}:{1:d2}:{2:d2} 至 次日{3:d2}:{4:d2}:{5:d2}", startHour, startM, startSecond, endHour, endM, endSecond);
        }
        if (startHour == endHour && startM == endM && startSecond == endSecond)
        {
            strTimeFormat = "全天开放";
        }
        return strTimeFormat;
    }
    void OnClickExit()
    {
        ServerMsgMgr.Instance().ZDOutMatch();
        SetEnable(false);
    }
    void OnClickStart()
    {
        // Outside the activity window a notice is shown and no start request is sent.
        if (!CheckLimitTime())
        {
            NoticeMgr.Instance().Notice("目前非竞赛时间");
            return;
        }
        ServerMsgMgr.Instance().ZDStartMatchFight();
    }
    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            // Clearing first hides rows left from an earlier session until fresh manager data
            // arrives.
            CleanData();
            FireHallMgr.Instance().RequestFireData();
            // Disabling calls StopAllCoroutines, which also ends this keep-alive loop.
            StartCoroutine(KeepInLine());
        }
        else
        {
            StopAllCoroutines();
        }
    }
    /// <summary>
    /// The first message goes out one second after start, then one every second while the coroutine
    /// runs.
    /// </summary>
    IEnumerator KeepInLine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.0f);
            ServerMsgMgr.Instance().ZDInLine(1);
        }
    }
    void CleanData()
    {
        for (int i = 0; i < m_listInviteMember.Count; ++i)
        {
            m_listInviteMember[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < TeamMemberCount; ++i)
        {
            m_listFireMember[i].CleanData();
        }
    }
    void Refresh()
    {
        // Without the local player's team record, the whole refresh is skipped, including members
        // and leader state.
        ZDInfo zdinfo = ZDMgr.Instance().GetZDInfo(ZDMgr.Instance().GetMyID());
        if (zdinfo == null)
        {
            return;
        }
        Protozdicon protoZDIcon = Singleton<ProtoManager>.instance.ProtoZDIconTable.get((int)zdinfo.uIconID);
        m_conIcon.SetData(protoZDIcon.icon);
        m_textZDName.text = zdinfo.strName;
        m_textZDID.text = zdinfo.nID.ToString();
        m_textScore.text = zdinfo.uScore.ToString();
        // Rank 0 is shown as the not-ranked label.
        m_textRank.text = zdinfo.uRankNum > 0 ? zdinfo.uRankNum.ToString() : "未上榜";
        RefreshFireMember();
        RefreshLeaderState();
    }
    void RefreshLeaderState()
    {
        m_btnStart.gameObject.SetActive(ZDMgr.Instance().GetMatchLeaderID() == AccountInfoMgr.Instance().PlayerID);
        for (int i = 0; i < m_listFireMember.Count; ++i)
        {
            m_listFireMember[i].RefreshLeaderState();
        }
    }

    void RefreshPlayerRoomName(ulong uID, string strRoomname)
    {
        for (int i = 0; i < m_listFireMember.Count; ++i)
        {
            if (m_listFireMember[i].GetPlayerID() == uID)
            {
                m_listFireMember[i].RefreshRoomName(strRoomname);
                break;
            }
        }
    }
    void RefreshFireMember()
    {
        for (int i = 0; i < TeamMemberCount; ++i)
        {
            m_listFireMember[i].CleanData();
        }
        List<match_member> listFireMember = ZDMgr.Instance().GetFireMemberList();
        // j walks slots 1 upward for everyone except the local player, who always goes to slot 0.
        // For example, the list [B, me, C] puts me in slot 0, B in slot 1 and C in slot 2.
        int j = 1;
        for (int i = 0; i < listFireMember.Count; ++i)
        {
            match_member info = listFireMember[i];
            if (info.roleid == AccountInfoMgr.Instance().PlayerID)
            {
                m_listFireMember[0].SetData(listFireMember[i]);
            }
            else
            {
                m_listFireMember[j].SetData(listFireMember[i]);
                j++;
            }
        }
        // For example, three members leave Start visible to the leader but disabled.
        m_btnStart.interactable = listFireMember.Count >= TeamMemberCount;
        // Runs after the members refresh because each invite row checks match membership to choose
        // between its invite and already-joined buttons.
        RefreshInviteMember();
    }
    void RefreshInviteMember()
    {
        for (int i = 0; i < m_listInviteMember.Count; ++i)
        {
            m_listInviteMember[i].gameObject.SetActive(false);
        }
        List<zhdui_member> listInvite = ZDMgr.Instance().GetCanInviteList();
        // Drops the local player so they are never offered as an invite target.
        zhdui_member meMem = listInvite.Find((zhdui_member o) => o.roleid == AccountInfoMgr.Instance().PlayerID);
        if (meMem != null)
        {
            listInvite.Remove(meMem);
        }
        int memberCount = listInvite.Count;
        m_tfNoInviteFlag.gameObject.SetActive(memberCount <= 0);
        for (int i = 0; i < listInvite.Count; ++i)
        {
            // Reuses a pooled row when one exists, otherwise clones a new one and adds it to the
            // pool. With 2 pooled rows and 5 candidates, rows 0 and 1 are reused and 3 new rows
            // are made.
            if (i < m_listInviteMember.Count)
            {
                m_listInviteMember[i].gameObject.SetActive(true);
                m_listInviteMember[i].SetData(listInvite[i]);
            }
            else
            {
                ZDFireInviteContainer newMember = NewInviteContainer();
                newMember.SetData(listInvite[i]);
                m_listInviteMember.Add(newMember);
            }
        }
    }
    ZDFireInviteContainer NewInviteContainer()
    {
        GameObject newMemberObj = GameObject.Instantiate(m_tfInviteTemp.gameObject);
        newMemberObj.gameObject.SetActive(true);
        // SetParent keeps world scale by default, which would change local scale under a scaled
        // parent; saving and restoring localScale keeps the template's scale.
        Vector3 scale = newMemberObj.transform.localScale;
        newMemberObj.transform.SetParent(m_tfInviteParent);
        newMemberObj.transform.localScale = scale;
        // Added after activation so the component's Awake can find the cloned row's children.
        ZDFireInviteContainer newMember = newMemberObj.AddComponent<ZDFireInviteContainer>();
        return newMember;
    }

    ZDIconContainer NewIconContainer()
    {
        GameObject objItem = GameObject.Instantiate(m_objIcon as GameObject);
        ZDIconContainer conItem = objItem.AddComponent<ZDIconContainer>();
        conItem.transform.SetParent(m_tfZDIconBg);
        conItem.transform.localScale = Vector3.one;
        RectTransform parentTF = m_tfZDIconBg.GetComponent<RectTransform>();
        RectTransform rt = conItem.transform.GetComponent<RectTransform>();
        // Pins the icon to the parent's left and top edges at the parent's width and height, so it
        // fills the background.
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Left, 0, parentTF.sizeDelta.x);
        rt.SetInsetAndSizeFromParentEdge(RectTransform.Edge.Top, 0, parentTF.sizeDelta.y);
        return conItem;
    }
}
/// <summary>
/// One lobby slot: head icon, names, leader flag and kick button. In the local player's slot it
/// also lets them edit or randomize their in-match name.
/// </summary>
public class ZDFireMemberContainer : MonoBehaviour
{
    private Transform m_tfHeadIconBg;
    private Text m_textAccountName;
    private InputField m_inputRoomName;
    private Button m_btnRandom;
    private Transform m_tfLeaderFlag;

    private Text m_textOtherName;
    private Button m_btnKick;
    private HeadIconItem m_conHead;

    private bool m_bMainPlayer;
    /// <summary>
    /// 0 marks an empty slot; CleanData resets it and SetData fills it.
    /// </summary>
    private ulong m_uPlayerID;
    void Awake()
    {
        m_tfHeadIconBg = transform.Find("HeadIcon");
        m_textAccountName = transform.Find("AccountName").GetComponent<Text>();
        m_inputRoomName = transform.Find("RoomName").GetComponent<InputField>();
        // While typing, a disallowed last character is removed; when editing ends, the name is
        // checked and sent.
        m_inputRoomName.onValueChanged.AddListener(new UnityEngine.Events.UnityAction<string>(OnNameChange));
        m_inputRoomName.onEndEdit.AddListener(new UnityEngine.Events.UnityAction<string>(OnEndEditName));
        m_tfLeaderFlag = transform.Find("LeaderFlag");
        m_textOtherName = transform.Find("OtherName").GetComponent<Text>();
        m_btnKick = transform.Find("ButtonKick").GetComponent<Button>();
        m_btnKick.onClick.AddListener(KickPlayer);
        m_btnRandom = transform.Find("ButtonRandom").GetComponent<Button>();
        m_btnRandom.onClick.AddListener(RankRoomName);
        m_conHead = HeadIconMgr.Instance.NewHeadIconItem(m_tfHeadIconBg);
    }
    public void CleanData()
    {
        m_uPlayerID = 0;
        m_conHead.CleanData();
        m_textAccountName.text = string.Empty;
        m_inputRoomName.text = string.Empty;
        m_textOtherName.text = string.Empty;
        m_btnKick.gameObject.SetActive(false);
        m_tfLeaderFlag.gameObject.SetActive(false);
    }
    public void SetMainPlayer(bool bMain)
    {
        m_bMainPlayer = bMain;
        m_inputRoomName.gameObject.SetActive(m_bMainPlayer);
        m_btnRandom.gameObject.SetActive(m_bMainPlayer);
        m_textOtherName.gameObject.SetActive(!m_bMainPlayer);
    }
    public void SetData(match_member info)
    {
        m_uPlayerID = info.roleid;
        m_conHead.SetData(info.roleid, (short)info.icon);
        m_textAccountName.text = info.nickname;
        // Both name views are filled, and SetMainPlayer decides which one is visible.
        m_inputRoomName.text = info.gamename;
        m_textOtherName.text = info.gamename;
    }

    /// <summary>
    /// The leader flag shows only on the slot whose id equals the leader id, never when the leader
    /// id is 0. The kick button shows on occupied slots only when the local player is leader. The
    /// last check hides kick on the main slot so a leader sees no kick button on themselves, and it
    /// must stay last to override the step before it.
    /// </summary>
    public void RefreshLeaderState()
    {
        ulong uLeaderId = ZDMgr.Instance().GetMatchLeaderID();
        if (uLeaderId == 0)
        {
            m_tfLeaderFlag.gameObject.SetActive(false);
        }
        else
        {
            m_tfLeaderFlag.gameObject.SetActive(uLeaderId == m_uPlayerID);
        }
        if (m_uPlayerID==0)
        {
            m_btnKick.gameObject.SetActive(false);
        }
        else
        {
            m_btnKick.gameObject.SetActive(uLeaderId == AccountInfoMgr.Instance().PlayerID);
        }

        if (m_bMainPlayer)
        {
            m_btnKick.gameObject.SetActive(false);
        }
    }
    void KickPlayer()
    {
        ServerMsgMgr.Instance().ZDKickMatchMember(m_uPlayerID);
    }
    public ulong GetPlayerID()
    {
        return m_uPlayerID;
    }
    
    public void RefreshRoomName(string strName)
    {
        m_textOtherName.text = strName;
        m_inputRoomName.text = strName;
    }

    /// <summary>
    /// Returns true for a disallowed character: anything other than a letter, a digit or an
    /// underscore.
    /// </summary>
    private bool CheckSingleChar(char c)
    {
        bool result = false;
        if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_')
        {
            result = true;
        }
        return result;
    }
    void OnNameChange(string strName)
    {
        if (strName == string.Empty || strName == string.Empty)
        {
            return;
        }
        int nameLength = strName.Length;
        // Only the last character is checked. Assigning text below fires onValueChanged again, so
        // trailing disallowed characters are removed one at a time.
        char lastChar = strName[nameLength - 1];
        if (CheckSingleChar(lastChar))
        {
            strName = strName.Substring(0, nameLength - 1);
            m_inputRoomName.text = strName;
        }
    }
    bool CheckOtherChar(string strCheck)
    {
        if (strCheck == string.Empty || strCheck == string.Empty)
        {
            return false;
        }
        bool result = false;
        foreach (char c in strCheck)
        {
            if (!char.IsLetter(c) && !char.IsNumber(c) && c != '_')
            {
                result = true;
            }
        }
        return result;
    }
    bool CheckMaskingwordOK(string strName)
    {
        if (strName == string.Empty || strName == string.Empty)
        {
            return true;
        }
        // Any masked word found as a substring anywhere in the name rejects it; an empty name
        // passes.
        Dictionary<int, Protomaskingword> dicWord = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        foreach (var item in dicWord)
        {
            if (strName.Contains(item.Value.word))
            {
                return false;
            }
        }
        return true;
    }
    void OnEndEditName(string strname)
    {
        // Empty input sends nothing and keeps the stored name.
        if (strname == string.Empty || strname == string.Empty)
        {
            return;
        }
        if (!CheckMaskingwordOK(strname))
        {
            // On a blocked word, the field reverts to the stored room name and nothing is sent.
            NoticeMgr.Instance().Notice(6017);
            m_inputRoomName.text = AccountInfoMgr.Instance().RoomName;
            return;
        }
        AccountInfoMgr.Instance().RoomName = strname;
        ServerMsgMgr.Instance().ZDChangeGamename(strname);
    }
    void RankRoomName()
    {
        Dictionary<int, Protothird_name> dicT = Singleton<ProtoManager>.instance.ProtoThirdNameTable.get();
        // Integer Random.Range excludes its upper bound, so keys 1 through Count - 2 can be drawn;
        // for example, 10 entries allow keys 1 to 8.
        int TMax = dicT.Count - 1;
        int tindexOne = Random.Range(1, TMax);
        int tindexTwo = Random.Range(1, TMax);
        Dictionary<int, Protosecond_name> dicSec = Singleton<ProtoManager>.instance.ProtoSecondNameTable.get();
        int SMax = dicSec.Count - 1;
        int sindex = Random.Range(1, SMax);
        // The name is a third-table word, a second-table word, then another third-table word; both
        // third-table picks may be the same.
        string strrandomName = dicT[tindexOne].name + dicSec[sindex].name + dicT[tindexTwo].name;
        m_inputRoomName.text = strrandomName;
        // A random name is stored and sent without the masked-word check that manual edits go
        // through.
        AccountInfoMgr.Instance().RoomName = strrandomName;
        ServerMsgMgr.Instance().ZDChangeGamename(strrandomName);
    }
}
/// <summary>
/// One invite-list row: shows a candidate's head icon, name, state and sex flag, and sends an
/// invite for the stored id.
/// </summary>
public class ZDFireInviteContainer : MonoBehaviour
{
    private Transform m_tfHeadIconBg;
    private Transform m_tfFlagBoy;
    private Transform m_tfFlagGirl;
    private Text m_textName;
    private Text m_textState;

    private Button m_btnInvite;
    private Button m_btnAlready;

    private HeadIconItem m_conHead;
    private ulong m_uPlayerID;
    void Awake()
    {
        m_tfHeadIconBg = transform.Find("HeadIcon");
        m_tfFlagBoy = transform.Find("Flag/Boy");
        m_tfFlagGirl = transform.Find("Flag/Girl");
        m_textName = transform.Find("Name").GetComponent<Text>();
        m_textState = transform.Find("State").GetComponent<Text>();
        m_btnInvite = transform.Find("ButtonInvate").GetComponent<Button>();
        m_btnInvite.onClick.AddListener(InvitePlayer);
        m_btnAlready = transform.Find("ButtonAlready").GetComponent<Button>();
        m_conHead = HeadIconMgr.Instance.NewHeadIconItem(m_tfHeadIconBg);
    }
    public void SetData(zhdui_member info)
    {
        m_uPlayerID = info.roleid;
        m_conHead.SetData(info.roleid, (short)info.icon);
        m_textName.text = info.nickname;
        m_textState.text = GameDefine.EnCodeStateToString((byte)info.state);
        // sex 1 shows the boy flag and 0 the girl flag; any other value shows neither.
        m_tfFlagBoy.gameObject.SetActive(info.sex == 1);
        m_tfFlagGirl.gameObject.SetActive(info.sex == 0);
        // Anyone already in the match sees the already-joined button instead of invite.
        bool bIn = ZDMgr.Instance().IsInMatchFighterList(info.roleid);
        m_btnInvite.gameObject.SetActive(!bIn);
        m_btnAlready.gameObject.SetActive(bIn);
    }
    void InvitePlayer()
    {
        ServerMsgMgr.Instance().ZDInviteMatch(m_uPlayerID);
    }
}
