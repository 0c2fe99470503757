/*
 * Shows the profile of the player currently held by RankPersonInfoMgr: account id, head icon, VIP
 * flag, name, team name, gender flag, age, area, signature, follow and fan counts, and face score.
 * Awake looks up child widgets by path and wires the buttons. SetEnable(true) activates the object
 * and calls Refresh, which reads PlayerID and m_attr from RankPersonInfoMgr and also caches the
 * team id that ZDInvite checks later. SetCareState is called from outside and picks which of the
 * three follow buttons is visible. Each action button sends a ServerMsgMgr request for the shown
 * player, and following into a room first connects if the client is offline.
 */
using UnityEngine;
using UnityEngine.UI;

public class RankPersonPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance() returns null until a panel has awoken, and the most recent one
    /// to awake replaces any earlier one.
    /// </summary>
    static RankPersonPanel m_instance;
    //帐号
    Text m_textAccount;

    //玩家头像相关
    Image m_imgHeadFrame;
    /// <summary>
    /// Besides receiving sprites from SetIcon, this image's transform is the parent of the
    /// HeadIconItem created in Awake.
    /// </summary>
    Image m_imgHeadIcon;

    //玩家头像 VIP 标志
    Transform m_tfVipFlag;

    //玩家的角色名字
    Text m_textName;

    /// <summary>
    /// Two gender flags; Refresh keeps exactly one of them active.
    /// </summary>
    Transform m_tfSex0, m_tfSex1;

    //年龄
    Text m_textAge;

    //地区
    Text m_textArea;

    //绑定按钮
    Button m_btnSet;

    //个性签名
    InputField m_inputfSigture;

    //颜值分
    Text m_textFaceScore;

    //关注玩家 按钮
    Button m_btnCare;
    //取消关注 按钮
    Button m_btnCancelCare;
    //互相关注 按钮
    Button m_btnMutCare;

    //观战房间 按钮
    Button m_btnWatch;

    //查询玩家关注结果
    ulong resultState;

    //战队名称
    Text m_textZDName;

    //夺宝战队邀请 按钮
    Button m_btnZDInvite;

    /// <summary>
    /// Holds the follow-into-room button; Refresh hides it when the shown player is the local
    /// account.
    /// </summary>
    Transform m_tfFollowJoinRoom;
    /// <summary>
    /// Index into ServerMsgMgr.ServerList that FollowJoinRoom uses when it has to connect before
    /// following; it starts at 0.
    /// </summary>
    int m_nCurSelect = 0;
    Button m_btnFollowJoinRoom;

    //关注
    Text m_textAttention;
    //粉丝
    Text m_textFans;
    //战队ID
    long m_lZDId = 0;

    /// <summary>
    /// Head icon item created once in Awake; Refresh feeds it the player id and head icon id.
    /// </summary>
    HeadIconItem m_hItem;
    public static RankPersonPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        // The singleton is assigned first so other code can reach the panel as soon as it has
        // awoken.
        m_instance = this;

        m_textAccount = this.transform.Find("AccountID").GetComponent<Text>();

        m_imgHeadFrame = this.transform.Find("HeadContainer/Frame").GetComponent<Image>();
        m_imgHeadIcon = this.transform.Find("HeadContainer/Frame/Icon").GetComponent<Image>();

        m_tfVipFlag = this.transform.Find("FlagVip");

        m_textName = this.transform.Find("Name").GetComponent<Text>();

        m_textZDName = this.transform.Find("ZDName").GetComponent<Text>();

        m_tfSex0 = this.transform.Find("FlagSex0");
        m_tfSex1 = this.transform.Find("FlagSex1");

        m_textAttention = this.transform.Find("AttentionText").GetComponent<Text>();
        m_textFans = this.transform.Find("FansText").GetComponent<Text>();

        m_textAge = this.transform.Find("Age").GetComponent<Text>();

        m_textArea = this.transform.Find("Area").GetComponent<Text>();

        m_inputfSigture = this.transform.Find("Sigture").GetComponent<InputField>();
        m_inputfSigture.onEndEdit.AddListener(OnEditEnd);

        m_textFaceScore = this.transform.Find("FaceScore").GetComponent<Text>();

        // The signature is display-only here, so the field is made non-interactable.
        m_inputfSigture.interactable = false;

        //关注玩家 按钮
        m_btnCare = this.transform.Find("ButtonCare").GetComponent<Button>();
        m_btnCare.onClick.AddListener(OnCare);
        // All three follow buttons start hidden until SetCareState chooses one from the server's
        // follow state.
        m_btnCare.gameObject.SetActive(false);
        //取消关注玩家 按钮
        m_btnCancelCare = this.transform.Find("ButtonCancelCare").GetComponent<Button>();
        m_btnCancelCare.onClick.AddListener(OnCancelCare);
        m_btnCancelCare.gameObject.SetActive(false);
        //互相关注 按钮
        m_btnMutCare = this.transform.Find("ButtonMutCare").GetComponent<Button>();
        // The mutual-follow button opens the same unfollow confirmation as the cancel button.
        m_btnMutCare.onClick.AddListener(() => { OnCancelCare(); });
        m_btnMutCare.gameObject.SetActive(false);

        //关注跟随战斗
        m_tfFollowJoinRoom = transform.Find("BtnFollow");
        m_btnFollowJoinRoom = m_tfFollowJoinRoom.GetComponent<Button>();
        m_btnFollowJoinRoom.onClick.AddListener(FollowJoinRoom);
        //观战
        m_btnWatch = this.transform.Find("BtnWatch").GetComponent<Button>();
        m_btnWatch.onClick.AddListener(RequestWatch);

        //战队邀请
        m_btnZDInvite = this.transform.Find("BtnZDInvite").GetComponent<Button>();
        m_btnZDInvite.onClick.AddListener(ZDInvite);

        // Guarded so the head icon item is only created while the field is still null.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imgHeadIcon.transform);
        }
    }

    void OnEditEnd(string strEdit)
    {
    }

    public void SetEnable(bool bEnable)
    {
        this.gameObject.SetActive(bEnable);

        if (bEnable)
        {
            Refresh();
        }
    }

    /// <summary>
    /// With the custom head id, it loads the player's own photo by PlayerID asynchronously; with
    /// any other id, it takes the sprite name from the head icon table and loads it from the icon
    /// bundle. A null texture leaves the current sprite unchanged, and a new sprite covers the
    /// whole texture with a centred pivot.
    /// </summary>
    void SetIcon(short sID)
    {
        if (sID == GameDefine.CustomHeadIcon)
        {
            PhotoLoadMgr.Instance().LoadCustomHead(RankPersonInfoMgr.Instance().PlayerID, (string strName, Texture tex) =>
            {
                if (tex == null)
                {
                    return;
                }

                m_imgHeadIcon.sprite = Sprite.Create(tex as Texture2D, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            });
            return;
        }

        Protoheadicon protoInfo = ProtoManager.instance.ProtoHeadIconTable.get(sID);
        ResLoadMgr.Instance().LoadRes(protoInfo.sprite, BundleResType.BundleResType_Icon, (BundleRes br) =>
        {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }

            m_imgHeadIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
    }

    public void Refresh()
    {
        // PlayerID 0 means no player is selected; the method returns without touching any widget,
        // so the values shown before stay on screen.
        if (RankPersonInfoMgr.Instance().PlayerID == 0)
            return;

        ATTR attr = RankPersonInfoMgr.Instance().m_attr;
        // Cached for ZDInvite, where a non-zero id means the shown player already belongs to a
        // team.
        m_lZDId = attr.lZDId;

        //ID
        m_textAccount.text = RankPersonInfoMgr.Instance().PlayerID.ToString();

        //关注
        m_textAttention.text = attr.nAttention.ToString();
        //粉丝
        m_textFans.text = attr.nFans.ToString();
        //颜值
        m_textFaceScore.text = attr.nFaceScore.ToString();

        m_hItem.SetData(RankPersonInfoMgr.Instance().PlayerID, attr.sHeadIconID);

        m_tfVipFlag.gameObject.SetActive(attr.bVIP);

        //角色名
        m_textName.text = attr.strName;

        //战队
        m_textZDName.text = attr.sZDName == string.Empty ? "还未加入战队" : "【" + attr.sZDName + "】";

        // sSex 0 shows FlagSex0; every other value shows FlagSex1.
        if (attr.sSex == 0)
        {
            m_tfSex0.gameObject.SetActive(true);
            m_tfSex1.gameObject.SetActive(false);
        }
        else
        {
            m_tfSex0.gameObject.SetActive(false);
            m_tfSex1.gameObject.SetActive(true);
        }

        //年龄
        m_textAge.text = attr.sAge.ToString();

        //地区
        m_textArea.text = attr.strArea;

        //签名
        if (attr.strSignature != string.Empty && attr.strSignature != string.Empty)
        {
            // A non-empty signature is shown as is; an empty one is replaced by a fixed
            // placeholder line.
            m_inputfSigture.text = attr.strSignature;
        }
        else
        {
            m_inputfSigture.text = "这家伙很懒，什么都没有留下！！！";
        }

       
        m_tfFollowJoinRoom.gameObject.SetActive(RankPersonInfoMgr.Instance().PlayerID != AccountInfoMgr.Instance().PlayerID);
    }
    /// <summary>
    /// The watched id is stored in ObserverMgr first, and the request is then sent with the value
    /// read back from there.
    /// </summary>
    void RequestWatch()
    {
        ObserverMgr.Instance().ObServerdID = RankPersonInfoMgr.Instance().PlayerID;
        ServerMsgMgr.Instance().RequestWatch(ObserverMgr.Instance().ObServerdID);

    }
    void OnCare()
    {
        ServerMsgMgr.Instance().AttentionPlayer(RankPersonInfoMgr.Instance().PlayerID);
    }
    /// <summary>
    /// Unfollowing needs confirmation: SetInfo registers the callback that sends the delete
    /// request, and only then is SurePanel shown.
    /// </summary>
    void OnCancelCare()
    {
        SurePanel.Instance().SetInfo(7005, () =>
        {
            ServerMsgMgr.Instance().DelAttentionPlayer(RankPersonInfoMgr.Instance().PlayerID);
        });

        SurePanel.Instance().SetEnable(true);
    }
    /// <summary>
    /// Runs as the connect callback and is also called directly when the client is already online.
    /// On failure it hides the loading panel, posts a notice and returns without changing the
    /// button. On success, an empty JoinRoomKey sends a follow-join request for the shown player;
    /// otherwise it switches to the game state and reconnects to the room already held. Either
    /// success path makes the button interactable again.
    /// </summary>
    void OnConnect(bool bConnect)
    {
        if (!bConnect)
        {
            GameLoadingPanel.Instance().SetEnable(false);
            NoticeMgr.Instance().Notice(5008);
            return;
        }
        if (AccountInfoMgr.Instance().JoinRoomKey == string.Empty)
        {
            ServerMsgMgr.Instance().FollowJoinRoom(RankPersonInfoMgr.Instance().PlayerID);
        }
        else
        {
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
            ServerMsgMgr.Instance().ReconnectRoom(true);
        }
        m_btnFollowJoinRoom.interactable = true;
    }

    /// <summary>
    /// When online, the button is disabled and OnConnect(true) runs at once, re-enabling it within
    /// the same call. When offline, it connects to ServerList[m_nCurSelect], and OnConnect receives
    /// the result.
    /// </summary>
    void FollowJoinRoom()
    {
        if (NetManager.Instance().OnLineState == GameDefine.eNetState.eNetState_On)
        {
            m_btnFollowJoinRoom.interactable = false;
            OnConnect(true);
            return;
        }

        msg_class.server server = ServerMsgMgr.Instance().ServerList[m_nCurSelect];
        ServerMsgMgr.Instance().ConnectServer(server.serverip, server.port, OnConnect);
    }
    /// <summary>
    /// An invite is sent only if the shown player has no team and the local player is in a team and
    /// leads it. For example, m_lZDId 0 with GetMyID() 0 posts notice 13015, while any non-zero
    /// m_lZDId posts 13016 before permissions are checked.
    /// </summary>
    void ZDInvite()
    {
        if (m_lZDId == 0)
        {
            if (LacksZDInvitePermission())
            {
                NoticeMgr.Instance().Notice(13015);
                return;
            }
        }
        else
        {
            NoticeMgr.Instance().Notice(13016);
            return;
        }

        ulong lPlayerId = RankPersonInfoMgr.Instance().PlayerID;
        ServerMsgMgr.Instance().ZDInviteMember(lPlayerId);
    }
    /// <summary>
    /// Values 0 and 531 show the follow button, 1 shows cancel, 2 shows mutual, and any other value
    /// hides all three. The raw state is also kept in resultState.
    /// </summary>
    public void SetCareState(ushort state)
    {
        resultState = state;
        m_btnCare.gameObject.SetActive(state == 0 || state == 531);//531  别人关注我    0  我未关注对方
        m_btnCancelCare.gameObject.SetActive(state == 1);          //1我关注对方
        m_btnMutCare.gameObject.SetActive(state == 2);             //2双方互相关注
    }

    /// <summary>
    /// Returns true when the local player has no team id or has one but is not its leader.
    /// </summary>
    bool LacksZDInvitePermission()
    {
        if (ZDMgr.Instance().GetMyID() == 0)
        {
            return true;
        }

        if (!ZDMgr.Instance().IsLeader())
            return true;
        return false;
    }



}
