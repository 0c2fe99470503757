/*
 * Team information page. Awake looks up the title, notice, stats and event-log widgets and
 * subscribes to ZDMgr's self-info, notice-change and icon-change events; OnDestroy removes those
 * subscriptions. SetEnable requests the player's team info. When the reply arrives through the
 * self-info event, OnReceiveSelfInfo fills every field, unlocks the leader-only controls and
 * rebuilds the event log. Notice edits are checked against the masking-word table before a change
 * request is sent, and the icon button opens SelectZDIconPanel. Icons load asynchronously, so the
 * sprite may change after the text fields.
 */
using msg_class;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZDInfoPanel : MonoBehaviour
{
    private static ZDInfoPanel m_instance = null;

    Image m_imgIcon = null;
    Transform m_tfChange = null;
    Button m_btnIcon = null;
    Text m_textName = null;
    Text m_textID = null;
    InputField m_inputNotice = null;

    Text m_textLevel = null;
    Text m_textMembers = null;
    Text m_textScore = null;
    Text m_textRank = null;
    Text m_textFans = null;

    Transform m_tfParent = null;
    Transform m_tfTemp = null;


    /// <summary>
    /// Pool of event-log lines cloned from the hidden template and reused across refreshes.
    /// </summary>
    List<Text> m_listText = new List<Text>();

    public static ZDInfoPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_btnIcon = transform.Find("Title/IconBg").GetComponent<Button>();
        m_btnIcon.onClick.AddListener(() => { OnClickIcon(); });

        m_imgIcon = transform.Find("Title/IconBg/Icon").GetComponent<Image>();
        m_tfChange = transform.Find("Title/IconBg/Image");

        m_textID = transform.Find("Title/ID").GetComponent<Text>();
        m_textName = transform.Find("Title/Name").GetComponent<Text>();

        m_inputNotice = transform.Find("NoticeArea/InputField").GetComponent<InputField>();
        m_inputNotice.onEndEdit.AddListener(OnNoticeEndEdit);

        m_textLevel = transform.Find("InfoArea/Level").GetComponent<Text>();
        m_textMembers = transform.Find("InfoArea/Members").GetComponent<Text>();
        m_textScore = transform.Find("InfoArea/Score").GetComponent<Text>();
        m_textRank = transform.Find("InfoArea/Rank").GetComponent<Text>();
        m_textFans = transform.Find("InfoArea/Fans").GetComponent<Text>();

        m_tfParent = transform.Find("EventArea/Scroll View/Viewport/Content");
        m_tfTemp = m_tfParent.Find("Text");
        // The template row stays inactive and serves only as the source for NewText clones.
        m_tfTemp.gameObject.SetActive(false);

        ZDMgr.Instance().m_eventSelfInfo += OnReceiveSelfInfo;
        ZDMgr.Instance().m_eventNoticeChange += OnChangeNotice;
        ZDMgr.Instance().m_eventIconChange += OnChangeIcon;
    }


    void OnDestroy()
    {
        ZDMgr.Instance().m_eventSelfInfo -= OnReceiveSelfInfo;
        ZDMgr.Instance().m_eventNoticeChange -= OnChangeNotice;
        ZDMgr.Instance().m_eventIconChange -= OnChangeIcon;
    }

    /// <summary>
    /// Looks up the icon id in the icon table; an unknown id leaves the current sprite unchanged.
    /// </summary>
    void OnChangeIcon(ushort uID)
    {
        Protozdicon proto = Singleton<ProtoManager>.instance.ProtoZDIconTable.get(uID);
        if (proto != null)
        {
            ResLoadMgr.Instance().LoadRes(proto.icon, BundleResType.BundleResType_Icon,
                delegate(BundleRes br)
                {
                    Texture2D texture = br.m_resObj as Texture2D;
                    if (texture == null)
                    {
                        return;
                    }

                    m_imgIcon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }
            );

        }
    }

    void OnChangeNotice(string strNotice)
    {
        // Writes only when the text differs, so an identical notice does not reset the field.
        if (m_inputNotice.text != strNotice)
        {
            m_inputNotice.text = strNotice;
        }
    }

    void OnReceiveSelfInfo(ZDInfo info)
    {
        Protozdicon proto = Singleton<ProtoManager>.instance.ProtoZDIconTable.get(info.uIconID);
        if (proto != null)
        {
            ResLoadMgr.Instance().LoadRes(proto.icon, BundleResType.BundleResType_Icon,
                delegate(BundleRes br)
                {
                    Texture2D texture = br.m_resObj as Texture2D;
                    if (texture == null)
                    {
                        return;
                    }

                    m_imgIcon.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                }
            );
        }

        // The change marker, the icon button and, further down, the notice field are enabled only
        // for the team leader.
        m_tfChange.gameObject.SetActive(ZDMgr.Instance().IsLeader());
        m_btnIcon.interactable = ZDMgr.Instance().IsLeader();
        m_textID.text = info.nID.ToString();
        m_textName.text = info.strName;
        m_textFans.text = info.uFansNum.ToString();
        m_textLevel.text = info.uLevel.ToString();
        m_textMembers.text = info.uCurNum + "/" + info.uMaxNum;

        // A null notice keeps whatever text the field already holds.
        if (info.strNotice != null)
        {
            m_inputNotice.text = info.strNotice;
        }

        m_textScore.text = info.uScore.ToString();
        // A rank of 0 shows a fixed text label instead of a number.
        m_textRank.text = info.uRankNum > 0 ? info.uRankNum.ToString() : "未上榜";

        m_inputNotice.interactable = ZDMgr.Instance().IsLeader();

        // events
        RefreshEvent(info.nID);
    }

    /// <summary>
    /// 检测屏蔽字
    /// </summary>
    /// <returns>屏蔽字检测通过返回true;否则，返回 false</returns>
    bool CheckMaskingwordOK(string strName)
    {
        // Empty text passes without scanning. Otherwise any table word found as a substring
        // rejects the whole text; for example, a word "ab" rejects "xaby".
        if (strName == string.Empty || strName == string.Empty)
        {
            return true;
        }

        Dictionary<int, Protomaskingword> maskDic = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        foreach (KeyValuePair<int, Protomaskingword> mask in maskDic)
        {
            if (strName.Contains(mask.Value.word))
            {
                return false;
            }
        }

        return true;
    }

    bool CheckNotice(string strNotice)
    {
        if (strNotice == string.Empty || strNotice == string.Empty)
        {
            return true;
        }

        // check maskingword
        if (!CheckMaskingwordOK(strNotice))
        {
            // On failure, shows notice 6020 and returns false so the caller clears the field.
            NoticeMgr.Instance().Notice(6020);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Runs when the notice field finishes editing. A notice that passes is sent as a change
    /// request; one that fails clears the field and nothing is sent.
    /// </summary>
    void OnNoticeEndEdit(string strNotice)
    {
        if (CheckNotice(strNotice))
        {
            ServerMsgMgr.Instance().RequestChangeZhanduiNotice(strNotice);
        }
        else
        {
            m_inputNotice.text = string.Empty;
        }
    }

    public void SetEnable(bool bEnable)
    {
        gameObject.SetActive(bEnable);

        if (bEnable)
        {
            // Editing stays locked until the self-info reply decides whether the player is the
            // leader.
            m_inputNotice.interactable = false;
            ServerMsgMgr.Instance().RequestZhanduiInfo(ZDMgr.Instance().GetMyID());
        }
    }

    void OnClickIcon()
    {
        SelectZDIconPanel.Instance().SetEnable(true);
    }


    /// <summary>
    /// Rebuilds the event log from ZDMgr's event list for the team id. All pooled lines are hidden,
    /// the first ones are reused and extra lines are cloned as needed. Each line is the event time
    /// to the minute, followed by the event table's template filled with the event parameters. An
    /// event id missing from the table leaves its line hidden.
    /// </summary>
    void RefreshEvent(ulong uID)
    {
        List<zhandui_event> list = ZDMgr.Instance().GetEventList(uID);

        int nNum = m_listText.Count;

        for (int i=0;i<nNum;i++)
        {
            m_listText[i].gameObject.SetActive(false);
        }

        for (int i=0;i<list.Count;i++)
        {
            Text text = null;
            if (i < nNum)
            {
                 text = m_listText[i];
            }
            else
            {
                text = NewText();
                m_listText.Add(text);
            }

            Protozdevent zde = Singleton<ProtoManager>.instance.ProtoZDEventTabel.get((int)list[i].eventid);
            if (zde != null)
            {
                text.gameObject.SetActive(true);
                text.text = GameDefine.GetDateTimeShortToMinute(list[i].eventtime) + string.Format(zde.discribe, list[i].eventparams.ToArray());
            }
        }
    }

    Text NewText()
    {
        GameObject go = GameObject.Instantiate<GameObject>(m_tfTemp.gameObject);
        go.gameObject.SetActive(true);
        // Restores the template's local scale after reparenting, since SetParent keeps the world
        // scale.
        Vector3 vScle = go.transform.localScale;
        go.transform.SetParent(m_tfParent);
        go.transform.localScale = vScle;

        Text text = go.GetComponent<Text>();
        return text;
    }
}
