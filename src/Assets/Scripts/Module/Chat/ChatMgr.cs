/*
 * Tracks login to the chat service and keeps a message history per conversation. Every request
 * goes to the platform chat SDK through CallChatOS as a function number and a string, and the
 * SDK's replies come back through ReceiveChatMessage. ChatSDKInit must run before ChatLogin; when
 * RegUserName is empty, ChatLogin sends a register request instead, and the register reply stores
 * the name, reports it to the server and calls ChatLogin again. SendChatMessage does not record
 * anything locally, so a message shows up in history only when the SDK sends it back. ChatLogOut
 * clears the name, the contacts and every conversation.
 */
using System;
using System.Collections.Generic;
using BestHTTP.JSON;
using UnityEngine;

/// <summary>
/// 聊天管理器: 聊天服务的登录登出与会话消息 (经 OSInterface 交给系统端聊天 SDK)、喇叭消息、聊天对象
/// </summary>
public class ChatMgr
{
    // 交给系统端聊天 SDK 的功能号
    private const int CHATFUN_INIT = 0;
    private const int CHATFUN_REGIST = 1;
    private const int CHATFUN_LOGIN = 2;
    private const int CHATFUN_LOGOUT = 3;
    private const int CHATFUN_SEND = 4;     // 会话里发消息; 服务确认送达的和对方发来的都以此功能号送回

    /// <summary>
    /// Lazy singleton: the first read of Instance creates the object, and every later read returns
    /// that same object.
    /// </summary>
    private static ChatMgr m_instance = null;
    public static ChatMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ChatMgr();
            }
            return m_instance;
        }
    }

    public string RegUserName = string.Empty;      // 聊天服务的用户名 (角色属性), 空时先注册

    /// <summary>
    /// m_bSDKInit gates ChatLogin. m_bLogin only decides whether ChatLogOut sends a logout request
    /// to the SDK.
    /// </summary>
    private bool m_bSDKInit = false;
    private bool m_bLogin = false;
    private Dictionary<ulong, ChatUserData> m_dicUserData = new Dictionary<ulong, ChatUserData>();   // 聊天对象
    private Dictionary<string, List<ChatMessage>> m_dicMessage = new Dictionary<string, List<ChatMessage>>();   // 会话名 -> 会话里的消息

    /// <summary>
    /// The flag is set even when OSInterface is missing and the init call is skipped, so a later
    /// ChatLogin still goes ahead.
    /// </summary>
    public void ChatSDKInit()
    {
        m_bSDKInit = true;
        CallChatOS(CHATFUN_INIT, ChannelAppKey.GetAppKey(ThirdInterFace.Instance().GetChannelID()));
    }

    public void ChatLogin()
    {
        if (!m_bSDKInit)
        {
            return;
        }

        if (string.IsNullOrEmpty(RegUserName))
        {
            // 还没有聊天账号: 先注册, 注册结果回来后再登录
            CallChatOS(CHATFUN_REGIST, AccountInfoMgr.Instance().PlayerID.ToString());
            return;
        }

        // Marked as logged in as soon as the request is sent; no SDK reply is checked for this.
        m_bLogin = true;
        CallChatOS(CHATFUN_LOGIN, RegUserName);
    }

    public void ChatLogOut()
    {
        if (m_bLogin)
        {
            CallChatOS(CHATFUN_LOGOUT, RegUserName);
        }
        // These resets happen even when not logged in, so calling ChatLogOut twice is harmless.
        // Clearing RegUserName makes the next ChatLogin register again.
        m_bLogin = false;
        RegUserName = string.Empty;
        m_dicUserData.Clear();
        m_dicMessage.Clear();
    }

    // 聊天 SDK 的回调: {"funid":功能号,"data":内容}
    public void ReceiveChatMessage(string jsonString)
    {
        // A reply that does not decode to a JSON object, or that has no funid, is logged and
        // dropped. Function numbers other than register and send are ignored.
        Dictionary<string, object> dic = Json.Decode(jsonString) as Dictionary<string, object>;
        if (dic == null || !dic.ContainsKey("funid"))
        {
            Debug.LogError("chat message error: " + jsonString);
            return;
        }

        int nFunID = Convert.ToInt32(dic["funid"]);
        if (nFunID == CHATFUN_REGIST)
        {
            // 注册到的聊天账号交给服务器保存, 然后登录
            string strData = dic["data"].ToString();
            // Storing the name first is what lets the ChatLogin call below take the login branch
            // instead of registering again.
            RegUserName = strData;
            ServerMsgMgr.Instance().ReqRegistChat(strData);
            ChatLogin();
        }
        else if (nFunID == CHATFUN_SEND)
        {
            // 会话里的消息: {"channel":会话名,"sender":发送人昵称,"text":内容}
            Dictionary<string, object> data = (Dictionary<string, object>)dic["data"];
            // Builds the message from the reply's data object. The channel, sender and text keys
            // must all be present.
            ChatMessage msg = new ChatMessage();
            msg.channel = data["channel"].ToString();
            msg.sender = data["sender"].ToString();
            msg.text = data["text"].ToString();
            // The first message on a channel creates its list, so conversations come into being
            // only when a message for them arrives.
            if (!m_dicMessage.ContainsKey(msg.channel))
            {
                m_dicMessage.Add(msg.channel, new List<ChatMessage>());
            }
            m_dicMessage[msg.channel].Add(msg);
            // The panel gets only the channel name and reads the messages back with
            // GetChatMessages.
            ChatPanel.Instance().OnChatMessage(msg.channel);
        }
    }

    // 在会话里发一条消息, 发送人是自己
    public void SendChatMessage(string strChannelName, string strText)
    {
        ChatMessage msg = new ChatMessage();
        msg.channel = strChannelName;
        msg.sender = AccountInfoMgr.Instance().Name;
        msg.text = strText;
        // The message is serialized with JsonUtility in the same shape that ReceiveChatMessage
        // reads back.
        CallChatOS(CHATFUN_SEND, JsonUtility.ToJson(msg));
    }

    public List<ChatMessage> GetChatMessages(string strChannelName)
    {
        List<ChatMessage> list;
        m_dicMessage.TryGetValue(strChannelName, out list);
        // An unknown channel gets a new empty list that is not stored, so adding to it changes no
        // history.
        return list != null ? list : new List<ChatMessage>();
    }

    // 喇叭券数量: 客户端不用, 不记
    public void SetTrumpetTicketNum(uint uNum)
    {
    }

    // 喇叭消息: 以广播滚动显示
    public void AddTrumpetData(TrumpetData data)
    {
        NoticeMgr.Instance().BroadcastString(data.RoleName + ":" + data.Message, 1);
    }

    public void GetUserData(List<ChatUserData> listUserData)
    {
        for (int i = 0; i < listUserData.Count; i++)
        {
            // Keyed by RoleId: a repeated role replaces the earlier entry, and the conversation
            // list is refreshed once after the whole batch.
            m_dicUserData[listUserData[i].RoleId] = listUserData[i];
        }
        ChatPanel.Instance().RefreshConversation();
    }

    public ChatUserData GetChatUser(ulong uRoleID)
    {
        ChatUserData data;
        m_dicUserData.TryGetValue(uRoleID, out data);
        return data;
    }

    // 战队成员的聊天信息: 客户端不用, 不记
    public void SetCorpsList(List<Corps> listCorps)
    {
    }

    /// <summary>
    /// Runs func once, after fDelay seconds, through the shared Timer.
    /// </summary>
    public void DelayDo(float fDelay, Action func)
    {
        Timer.Instance().AddTimer(fDelay, false, func, eTimerType.eTimerType_Normal);
    }

    /// <summary>
    /// Without an OSInterface instance the call is silently dropped.
    /// </summary>
    void CallChatOS(int nFunID, string strArgs)
    {
        if (OSInterface.Instance() != null)
        {
            OSInterface.Instance().CallChatOSMethod(nFunID, strArgs);
        }
    }
}
