/*
 * Drives one row of the relation list. Awake finds the row's child widgets by path, wires its
 * buttons and creates a head-icon item. SetData then fills the row from a RelationInfo and copies
 * the player id, channel id, nickname, mutual flag and online state into fields. The click
 * handlers read those fields later, so they always act on the data set most recently. Which
 * widgets are visible depends on RelationPanel's current model, which is read once in each SetData
 * call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RelationItem : MonoBehaviour
{
    /// <summary>
    /// Found by child path in Awake and left null until then; SetData and the handlers use them
    /// without null checks.
    /// </summary>
    Image m_imageHeadIcon = null;
    Text m_txtName = null;
    Image m_imgGrade = null;
    Text m_txtLastDynamic = null;
    Text m_txtState = null;
    Text m_txtFansNumber = null;
    Text m_txtDistance = null;
    Text m_txtShieldTime = null;
    Transform m_tfRank = null;

    string m_nickName = null;
    //当前model
    int m_curModel;
    /// <summary>
    /// Zero means no player is set; OnClickItem ignores clicks while it stays zero.
    /// </summary>
    ulong m_lPlayerID = 0;

    Transform m_tfMore = null;
    Transform m_tfRelieve = null;
    Transform m_tfBtns = null;
    Button m_fixPlayerName = null;
    Button m_cancelCare = null;
    Transform m_mutCareMark = null;

    /// <summary>
    /// Copied from ri.m_isBoth and passed to the chat title when a conversation opens.
    /// </summary>
    ushort m_isBothFriend = 0;

    Button m_btnItem = null;

    /// <summary>
    /// Holds the stars in order, so index i is child "Star"+i under Rank/Normal.
    /// </summary>
    List<Transform> m_listGradeStar = new List<Transform>();
    Text m_textMaxNo = null;          //满级重数
    Transform m_tfGradeMax = null;    //满级Tf
    Transform m_tfGradeNormal = null; //未满级Tf

    /// <summary>
    /// True means the Btns panel is hidden, so the next More call shows it and flips this flag.
    /// </summary>
    bool isOpen = true;

    HeadIconItem m_hItem = null;
    /// <summary>
    /// Last game state from RefreshState; CreateChatConv refuses to open a chat while it equals 3.
    /// </summary>
    byte m_slineState = 0;

    string m_channelId = null;

    Button m_btnChat = null;

    void Awake()
    {
        Transform icon = transform.Find("HeadIcon");
        m_imageHeadIcon = icon.GetComponent<Image>();

        m_mutCareMark = transform.Find("MutCareMark");
        m_mutCareMark.gameObject.SetActive(false);

        Transform name = transform.Find("Name");
        m_txtName = name.GetComponent<Text>();

        m_tfRank = transform.Find("Rank");
        Transform grade = transform.Find("Rank/Icon");
        m_imgGrade = grade.GetComponent<Image>();

        m_tfGradeMax = transform.Find("Rank/Max");
        m_tfGradeNormal = transform.Find("Rank/Normal");
        m_textMaxNo = transform.Find("Rank/Max/No").GetComponent<Text>();

        // Exactly five stars are collected because RefreshGrade indexes 0 to 4; the prefab needs
        // Star0 to Star4, or Find returns null and the later SetActive throws.
        for (int i = 0; i < 5; i++)
        {
            Transform star = m_tfGradeNormal.Find("Star" + i);
            m_listGradeStar.Add(star);
        }

        Transform last = transform.Find("LastDynamic");
        m_txtLastDynamic = last.GetComponent<Text>();

        Transform statetf = transform.Find("State");
        m_txtState = statetf.GetComponent<Text>();

        Transform fansnumber = transform.Find("FansNumber");
        m_txtFansNumber = fansnumber.GetComponent<Text>();

        Transform distance = transform.Find("Distance");
        m_txtDistance = distance.GetComponent<Text>();

        Transform shieldtime = transform.Find("ShieldTime");
        m_txtShieldTime = shieldtime.GetComponent<Text>();
        m_btnItem = transform.GetComponent<Button>();
        m_btnItem.onClick.AddListener(OnClickItem);

        m_tfMore = transform.Find("BtnMore");
        Button more = m_tfMore.GetComponent<Button>();
        more.onClick.AddListener(CancelCare);
        // Stays hidden until SetShowHide decides from the panel model.
        m_tfMore.gameObject.SetActive(false);

        m_tfBtns = transform.Find("BtnMore/Btns");
        m_tfBtns.gameObject.SetActive(false);

        m_fixPlayerName = transform.Find("BtnMore/Btns/BtnSetName").GetComponent<Button>();
        m_fixPlayerName.onClick.AddListener(() => {
        });

        m_cancelCare = transform.Find("BtnMore/Btns/BtnCancelCare").GetComponent<Button>();
        m_cancelCare.onClick.AddListener(() => {
        });

        m_tfRelieve = transform.Find("BtnRelieve");
        Button relieve = m_tfRelieve.GetComponent<Button>();
        relieve.onClick.AddListener(Relieve);

        // Creates the head-icon item once per row under the HeadIcon image; SetData reuses it for
        // every player shown.
        if (m_hItem == null)
        {
            m_hItem = HeadIconMgr.Instance.NewHeadIconItem(m_imageHeadIcon.transform);
        }

        m_btnChat = transform.Find("BtnChat").GetComponent<Button>();
        m_btnChat.onClick.AddListener(CreateChatConv);
    }

    void Update()
    {

    }

    void More()
    {
        if (isOpen)
        {
            m_tfBtns.gameObject.SetActive(true);
            isOpen = false;
        }
        else
        {
            m_tfBtns.gameObject.SetActive(false);
            isOpen = true;
        }
    }

    /// <summary>
    /// Fills the id, channel and nickname fields before the refresh calls, because the chat and
    /// click handlers read these fields later.
    /// </summary>
    public void SetData(RelationInfo ri)
    {
        m_channelId = ri.m_channelId;
        m_lPlayerID = ri.m_lRoleID;
        m_isBothFriend = ri.m_isBoth;

        m_txtName.text = ri.m_strRelationName;
        m_nickName = ri.m_strRelationName;

        m_hItem.SetData(m_lPlayerID, (Int16)ri.m_uIconID);
        RefreshGrade(ri);
        RefreshState(ri);

        // Shows ri.m_uConcer over ri.m_uFansNum; for example, 12 and 30 give "12 / 30".
        m_txtFansNumber.text = string.Format("{0} / {1}", ri.m_uConcer, ri.m_uFansNum);
        m_txtDistance.text = ri.m_uDistance.ToString();
        m_txtShieldTime.text = ri.m_uShieldTime.ToString();

        SetShowHide();
        SetCareState(ri.m_isBoth);
    }

    /// <summary>
    /// Splits the id into a low byte and a high part. For example, sID 0x0305 gives realID 5 and
    /// accessory 3. The custom-head ids take the photo loader path, and any other id goes through
    /// the head-icon table.
    /// </summary>
    void SetIcon(Int16 sID)
    {
        Int16 mask = 255;
        Int16 realID = (Int16)(mask & sID);
        Int16 accessory = (Int16)(sID >> 8);

        if(realID == GameDefine.CustomHeadIcon || realID == 32767)
        {
            // The image is renamed before the asynchronous load starts, so the callback can tell
            // whether its result still matches.
            m_imageHeadIcon.name = GameDefine.GetHeadIconName(m_lPlayerID);
            PhotoLoadMgr.Instance().LoadCustomHead(m_lPlayerID, delegate (string strName, Texture tex) {
                if (tex == null)
                {
                    return;
                }

                // Drops a texture that arrives after a later call has renamed the image for
                // another player.
                if (strName.Contains(m_imageHeadIcon.name))
                {
                    m_imageHeadIcon.sprite = Sprite.Create((Texture2D)tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
            });
        }
        else
        {
            // The lookup uses the masked low byte, so ids that differ only in their accessory part
            // share one table row.
            Protoheadicon info = Singleton<ProtoManager>.instance.ProtoHeadIconTable.get(realID);
            m_imageHeadIcon.name = info.sprite;
            ResLoadMgr.Instance().LoadRes(info.sprite, BundleResType.BundleResType_Icon, delegate (BundleRes br) {
                Texture2D tex = br.m_resObj as Texture2D;
                if(tex == null)
                {
                    return;
                }

                if (br.m_strResName.Contains(m_imageHeadIcon.name))
                {
                    m_imageHeadIcon.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                }
            });
        }
    }

    /// <summary>
    /// Shows the last dynamic and a state string, and keeps the raw state for the chat check.
    /// </summary>
    void RefreshState(RelationInfo ri)
    {
        m_txtLastDynamic.text = ri.m_lastDynamic;
        m_txtState.text = GameDefine.EnCodeStateToString(ri.m_gameState);
        m_slineState = ri.m_gameState;
    }

    void Relieve()
    {
        ServerMsgMgr.Instance().DelBlackList(m_lPlayerID);
    }

    /// <summary>
    /// Loads the grade icon asynchronously and sets the star display right away. At or above the
    /// max grade, the star count is shown as a number. Below it, m_uStar 3 lights Star0 to Star2,
    /// and any value of 5 or more lights all five.
    /// </summary>
    void RefreshGrade(RelationInfo ri)
    {
        Protograde info = Singleton<ProtoManager>.instance.ProtoGradeTable.get((Int16)ri.m_uGrade);
        ResLoadMgr.Instance().LoadRes(info.icon, BundleResType.BundleResType_Icon, delegate (BundleRes br) {
            Texture2D tex = br.m_resObj as Texture2D;
            if (tex == null)
            {
                return;
            }
            m_imgGrade.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        });
        if (ri.m_uGrade >= Singleton<ProtoManager>.instance.GetMaxGrade())
        {
            m_tfGradeMax.gameObject.SetActive(true);
            m_tfGradeNormal.gameObject.SetActive(false);

            m_textMaxNo.text = ri.m_uStar.ToString();
        }
        else
        {
            m_tfGradeMax.gameObject.SetActive(false);
            m_tfGradeNormal.gameObject.SetActive(true);

            for (int i = 0; i < 5; i++)
            {
                m_listGradeStar[i].gameObject.SetActive(i < ri.m_uStar);
            }
        }
    }

    /// <summary>
    /// Opens player info with the name currently shown, then closes the Btns panel.
    /// </summary>
    void FixSetPlayerName()
    {
        RelationPanel.Instance().OpenPlayerInfo(m_lPlayerID, m_txtName.text);
        m_tfBtns.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows confirmation text 7005. The attention delete is sent only if the user confirms, using
    /// whatever m_lPlayerID holds at that moment.
    /// </summary>
    void CancelCare()
    {
       SurePanel.Instance().SetInfo(7005, delegate (){
            ServerMsgMgr.Instance().DelAttentionPlayer(m_lPlayerID);
        });
       SurePanel.Instance().SetEnable(true);
    }

    /// <summary>
    /// Model 0 shows the more button, state, last dynamic, grade and rank; model 1 shows grade,
    /// rank and fan counts; model 2 shows the relieve button.
    /// </summary>
    void SetShowHide()
    {
        m_curModel = RelationPanel.Instance().m_curModel;

        m_tfMore.gameObject.SetActive(m_curModel == 0);
        m_txtState.gameObject.SetActive(m_curModel == 0);
        m_txtLastDynamic.gameObject.SetActive(m_curModel == 0);
        m_imgGrade.gameObject.SetActive(m_curModel == 0 || m_curModel == 1);
        m_txtDistance.gameObject.SetActive(false);
        m_txtFansNumber.gameObject.SetActive(m_curModel == 1);
        m_tfRelieve.gameObject.SetActive(m_curModel == 2);
        m_txtShieldTime.gameObject.SetActive(m_curModel == 2);

        // The chat button needs the ChatPanel flag on ProtoManager and a model of 0 or 1.
        bool isShowButton = Singleton<ProtoManager>.instance.ChatPanel  && (m_curModel == 0 || m_curModel == 1);

        m_btnChat.gameObject.SetActive(isShowButton);

        m_txtShieldTime.gameObject.SetActive(false);
        m_tfRank.gameObject.SetActive(m_curModel == 0 || m_curModel == 1);
    }

    void SetCareState(UInt16 state)
    {
        m_mutCareMark.gameObject.SetActive(state == 1);
    }

    /// <summary>
    /// Clicking your own row opens the account panel on the person tab, while any other id sends a
    /// view-role request to the server.
    /// </summary>
    void OnClickItem()
    {
        if (m_lPlayerID != 0)
        {
            if (m_lPlayerID == AccountInfoMgr.Instance().PlayerID)
            {
                AccountInfoPanel.Instance().SetEnable(true, PageTab.PageTab_Person);
            }
            else
            {
                ServerMsgMgr.Instance().RequestViewRole(m_lPlayerID);
            }
        }
    }

    /// <summary>
    /// Builds the conversation name as the player id, an underscore and the channel id; for
    /// example, 1001 and "abc" give "1001_abc". It opens a single conversation only when the
    /// channel id is not empty and the state is not 3, and otherwise shows notice 14005.
    /// </summary>
    void CreateChatConv()
    {
        string strChannelName = m_lPlayerID.ToString() + "_" +m_channelId;
        if (m_channelId != string.Empty && m_slineState != 3)
        {
            ChatPanel.Instance().ReqCreateConversation(m_channelId, strChannelName, "single");
            // The chat panel is enabled and titled only if it is hidden, so an open chat is not
            // reset.
            if (!ChatPanel.Instance().gameObject.activeSelf)
            {
                ChatPanel.Instance().SetEnable(true);
                ChatPanel.Instance().FromSingleTitle(m_nickName,m_isBothFriend, strChannelName);
            }
            // Hides the relation panel after any accepted chat request, whether or not the chat
            // panel was already open.
            RelationPanel.Instance().SetEnable(false);
        }
        else
        {
            NoticeMgr.Instance().Notice(14005);
        }
    }
}
