using System;
using System.Collections.Generic;
using BestHTTP.JSON;
using UnityEngine;

/// <summary>
/// 聊天管理器: 聊天服务的登录登出 (经 OSInterface 交给系统端聊天 SDK)、喇叭消息、聊天对象与战队成员
/// </summary>
public class ChatMgr
{
    // 交给系统端聊天 SDK 的功能号
    private const int CHATFUN_INIT = 0;
    private const int CHATFUN_REGIST = 1;
    private const int CHATFUN_LOGIN = 2;
    private const int CHATFUN_LOGOUT = 3;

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

    private bool m_bSDKInit = false;
    private bool m_bLogin = false;
    private uint m_uTrumpetTicketNum = 0;                                             // 喇叭券数量
    private List<TrumpetData> m_listTrumpet = new List<TrumpetData>();               // 收到的喇叭消息
    private Dictionary<ulong, ChatUserData> m_dicUserData = new Dictionary<ulong, ChatUserData>();   // 聊天对象
    private List<Corps> m_listCorps = new List<Corps>();                              // 战队成员
    private List<string> m_listChatMessage = new List<string>();                      // 聊天 SDK 送来的消息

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

        m_bLogin = true;
        CallChatOS(CHATFUN_LOGIN, RegUserName);
    }

    public void ChatLogOut()
    {
        if (m_bLogin)
        {
            CallChatOS(CHATFUN_LOGOUT, RegUserName);
        }
        m_bLogin = false;
        RegUserName = string.Empty;
        m_uTrumpetTicketNum = 0;
        m_listTrumpet.Clear();
        m_dicUserData.Clear();
        m_listCorps.Clear();
        m_listChatMessage.Clear();
    }

    // 聊天 SDK 的回调: {"funid":功能号,"data":内容}
    public void ReceiveChatMessage(string jsonString)
    {
        Dictionary<string, object> dic = Json.Decode(jsonString) as Dictionary<string, object>;
        if (dic == null || !dic.ContainsKey("funid"))
        {
            Debug.LogError("chat message error: " + jsonString);
            return;
        }

        int nFunID = Convert.ToInt32(dic["funid"]);
        string strData = dic.ContainsKey("data") && dic["data"] != null ? dic["data"].ToString() : string.Empty;
        if (nFunID == CHATFUN_REGIST)
        {
            // 注册到的聊天账号交给服务器保存, 然后登录
            RegUserName = strData;
            ServerMsgMgr.Instance().ReqRegistChat(strData);
            ChatLogin();
        }
        else
        {
            m_listChatMessage.Add(strData);
        }
    }

    public void SetTrumpetTicketNum(uint uNum)
    {
        m_uTrumpetTicketNum = uNum;
    }

    // 喇叭消息: 记下并以广播滚动显示
    public void AddTrumpetData(TrumpetData data)
    {
        m_listTrumpet.Add(data);
        NoticeMgr.Instance().BroadcastString(data.RoleName + ":" + data.Message, 1);
    }

    public void GetUserData(List<ChatUserData> listUserData)
    {
        for (int i = 0; i < listUserData.Count; i++)
        {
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

    public void SetCorpsList(List<Corps> listCorps)
    {
        m_listCorps = listCorps;
    }

    public void DelayDo(float fDelay, Action func)
    {
        Timer.Instance().AddTimer(fDelay, false, func, eTimerType.eTimerType_Normal);
    }

    void CallChatOS(int nFunID, string strArgs)
    {
        if (OSInterface.Instance() != null)
        {
            OSInterface.Instance().CallChatOSMethod(nFunID, strArgs);
        }
    }
}
