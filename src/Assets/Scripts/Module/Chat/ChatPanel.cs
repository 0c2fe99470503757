using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天界面: 会话列表, 当前会话的标题与消息, 会话里与喇叭消息的发送
/// </summary>
public class ChatPanel : UIPanel
{
    /// <summary>
    /// Set in Awake, so Instance() returns null until the panel object has woken.
    /// </summary>
    private static ChatPanel m_instance;

    Text m_textTitle;
    Transform m_tfBothFlag;
    InputField m_input;

    Transform m_tfConvParent;
    Transform m_tfConvTemplete;

    //会话: 频道名 -> 频道ID, 频道名 -> 对方昵称, 频道名 -> 是否互相关注
    List<string> m_listConvName = new List<string>();
    /// <summary>
    /// Keyed by channel name. m_listConvName keeps display order, and index i there matches
    /// m_listConvText[i].
    /// </summary>
    Dictionary<string, string> m_dicConvChannel = new Dictionary<string, string>();
    Dictionary<string, string> m_dicConvTitle = new Dictionary<string, string>();
    Dictionary<string, bool> m_dicConvBoth = new Dictionary<string, bool>();
    List<Text> m_listConvText = new List<Text>();

    //当前会话的消息: MainChannel 下的 MsgItem
    Transform m_tfMainChannel;
    Transform m_tfMsgTemplete;
    List<Transform> m_listMsgItem = new List<Transform>();

    string m_strCurChannelName = string.Empty;
    string m_strCurConvType = string.Empty;

    public static ChatPanel Instance()
    {
        return m_instance;
    }

    void Awake()
    {
        m_instance = this;

        m_textTitle = transform.Find("Title/Text").GetComponent<Text>();
        m_tfBothFlag = transform.Find("Title/BothFlag");
        m_tfBothFlag.gameObject.SetActive(false);

        m_input = transform.Find("InputField").GetComponent<InputField>();
        // InputText also cuts to the same limit, so both paths cap the length.
        m_input.characterLimit = ChatDefine.InputStrLength;

        Button btnTrumpet = transform.Find("ButtonTrumpet").GetComponent<Button>();
        btnTrumpet.onClick.AddListener(OnSendTrumpet);

        Button btnSend = transform.Find("ButtonSend").GetComponent<Button>();
        btnSend.onClick.AddListener(OnSendMessage);

        Button btnClose = transform.Find("ButtonClose").GetComponent<Button>();
        btnClose.onClick.AddListener(() =>
        {
            SetEnable(false);
            MainPanel.Instance().SetEnable(true);
        });

        m_tfConvParent = transform.Find("Conversation/Viewport/Content");
        m_tfConvTemplete = m_tfConvParent.Find("ConvItem");
        m_tfConvTemplete.gameObject.SetActive(false);

        m_tfMainChannel = transform.Find("MainChannel");
        m_tfMsgTemplete = m_tfMainChannel.Find("MsgItem");
        m_tfMsgTemplete.gameObject.SetActive(false);
    }

    public override void SetEnable(bool bEnable)
    {
        base.SetEnable(bEnable);
        if (bEnable)
        {
            RefreshTitle();
            //会话对象的昵称头像向服务器要
            if (m_listConvName.Count > 0)
            {
                // Each time the panel opens, the server is asked for the role info of every
                // conversation.
                ServerMsgMgr.Instance().ReqGetChatRoleInfo(m_listConvName.ConvertAll(s => ConvRoleID(s)));
            }
        }
    }

    /// <summary>
    /// 发起(或切换到)一个会话
    /// </summary>
    public void ReqCreateConversation(string strChannelID, string strChannelName, string strType)
    {
        // A known channel name keeps its first channel ID, and a different ID passed later is
        // ignored.
        if (!m_dicConvChannel.ContainsKey(strChannelName))
        {
            m_listConvName.Add(strChannelName);
            m_dicConvChannel.Add(strChannelName, strChannelID);
        }
        m_strCurChannelName = strChannelName;
        m_strCurConvType = strType;
        // The mutual-follow flag shows only when FromSingleTitle recorded true for this channel.
        m_tfBothFlag.gameObject.SetActive(m_dicConvBoth.ContainsKey(strChannelName) && m_dicConvBoth[strChannelName]);
        if (m_dicConvTitle.ContainsKey(strChannelName))
        {
            m_textTitle.text = m_dicConvTitle[strChannelName];
        }
        else if (ChatMgr.Instance.GetChatUser(ConvRoleID(strChannelName)) != null)
        {
            //收到消息才有的会话: 标题是对方昵称
            m_textTitle.text = ChatMgr.Instance.GetChatUser(ConvRoleID(strChannelName)).NickName;
        }
        else
        {
            m_textTitle.text = strChannelName;
        }

        RefreshConversation();
        RefreshMessage();
    }

    /// <summary>
    /// 单聊会话的标题: 对方昵称以及是否互相关注
    /// </summary>
    public void FromSingleTitle(string strNickName, ushort uIsBoth, string strChannelName)
    {
        m_strCurChannelName = strChannelName;
        m_dicConvTitle[strChannelName] = strNickName;
        m_textTitle.text = strNickName;
        m_tfBothFlag.gameObject.SetActive(uIsBoth == 1);
        m_dicConvBoth[strChannelName] = uIsBoth == 1;
        RefreshConversation();
    }

    void RefreshTitle()
    {
        if (m_strCurChannelName == string.Empty)
        {
            m_textTitle.text = ChatDefine.StrNotifyDefaultTitle;
            m_tfBothFlag.gameObject.SetActive(false);
        }
    }

    //会话名: 对方角色ID_频道
    ulong ConvRoleID(string strChannelName)
    {
        // The prefix before the first '_' is the role ID, so "10086_abc" gives 10086. ulong.Parse
        // throws if that prefix is not a number.
        return ulong.Parse(strChannelName.Split('_')[0]);
    }

    public void RefreshConversation()
    {
        for (int i = 0; i < m_listConvName.Count; i++)
        {
            // A list item is created only once per index, but its text is rewritten on every
            // refresh.
            if (i >= m_listConvText.Count)
            {
                GameObject go = GameObject.Instantiate(m_tfConvTemplete.gameObject) as GameObject;
                go.SetActive(true);
                go.transform.SetParent(m_tfConvParent);
                go.transform.localScale = Vector3.one;
                // Rows step down by spacing + 100. With a spacing of 10, rows sit at 0, -110,
                // -220.
                go.transform.localPosition = new Vector3(0, -(ChatDefine.ConvItemSpacingY + 100f) * i, 0);
                // A per-iteration copy, so each button opens its own conversation. The type used
                // is m_strCurConvType at click time.
                string strName = m_listConvName[i];
                go.GetComponent<Button>().onClick.AddListener(() =>
                {
                    ReqCreateConversation(m_dicConvChannel[strName], strName, m_strCurConvType);
                });
                m_listConvText.Add(go.transform.Find("Text").GetComponent<Text>());
            }
            string strConv = m_listConvName[i];
            ChatUserData user = ChatMgr.Instance.GetChatUser(ConvRoleID(strConv));
            m_listConvText[i].text = user != null ? user.NickName : strConv;
        }
    }

    /// <summary>
    /// 聊天 SDK 送来一条会话消息: 还没有的会话加进列表, 是当前会话的就显示
    /// </summary>
    public void OnChatMessage(string strChannelName)
    {
        if (!m_dicConvChannel.ContainsKey(strChannelName))
        {
            m_listConvName.Add(strChannelName);
            // The channel ID is the text after the first '_', so "10086_abc" gives "abc". With no
            // '_', IndexOf returns -1 and the whole name is kept.
            m_dicConvChannel.Add(strChannelName, strChannelName.Substring(strChannelName.IndexOf('_') + 1));
            // Role info is requested only while the panel is shown. Otherwise SetEnable(true) asks
            // for all of them.
            if (gameObject.activeSelf)
            {
                ServerMsgMgr.Instance().ReqGetChatRoleInfo(new List<ulong> { ConvRoleID(strChannelName) });
            }
            RefreshConversation();
        }
        if (strChannelName == m_strCurChannelName)
        {
            RefreshMessage();
        }
    }

    //当前会话的消息依次垂直排列: 发送人, 内容
    void RefreshMessage()
    {
        List<ChatMessage> listMsg = ChatMgr.Instance.GetChatMessages(m_strCurChannelName);
        for (int i = 0; i < listMsg.Count; i++)
        {
            // Items are pooled: extra ones are created on demand, and surplus ones are hidden by
            // the loop below.
            if (i >= m_listMsgItem.Count)
            {
                GameObject go = GameObject.Instantiate(m_tfMsgTemplete.gameObject) as GameObject;
                // The template is inactive, so the clone starts inactive until it is activated in
                // the loop below.
                go.transform.SetParent(m_tfMainChannel);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, -(ChatDefine.MsgItemSpacingY + 100f) * i, 0);
                m_listMsgItem.Add(go.transform);
            }
            m_listMsgItem[i].gameObject.SetActive(true);
            m_listMsgItem[i].Find("Name").GetComponent<Text>().text = listMsg[i].sender;
            m_listMsgItem[i].Find("Text").GetComponent<Text>().text = listMsg[i].text;
        }
        for (int i = listMsg.Count; i < m_listMsgItem.Count; i++)
        {
            m_listMsgItem[i].gameObject.SetActive(false);
        }
    }

    //输入的内容, 超出限制字数的截掉
    string InputText()
    {
        string strInfo = m_input.text;
        if (strInfo.Length > ChatDefine.InputStrLength)
        {
            strInfo = strInfo.Substring(0, ChatDefine.InputStrLength);
        }
        return strInfo;
    }

    //当前会话里发消息
    void OnSendMessage()
    {
        string strInfo = InputText();
        // Nothing is sent without a current conversation, and the input text is kept.
        if (strInfo == string.Empty || m_strCurChannelName == string.Empty)
        {
            return;
        }
        ChatMgr.Instance.SendChatMessage(m_strCurChannelName, strInfo);
        m_input.text = string.Empty;
    }

    //喇叭: 全服广播
    void OnSendTrumpet()
    {
        string strInfo = InputText();
        // A trumpet message needs no current conversation.
        if (strInfo == string.Empty)
        {
            return;
        }
        ServerMsgMgr.Instance().ReqChatTrumpet(strInfo);
        m_input.text = string.Empty;
    }
}
