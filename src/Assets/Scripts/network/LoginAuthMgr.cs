/*
 * Sends a channel login credential to the server in role_login_auth_c2s and turns the server's
 * answer into a platform login. Each channel's send method packs its own fields as kv pairs keyed
 * by the constants below. SendToken then fills the MessageSender data object with the channel id
 * and that list and sends its bytes through the given NetworkManager. All three LoginAuth entry
 * points go to one handler. It looks for the account pair and either logs in with it or shows a
 * failure notice.
 */
using System.Collections.Generic;
using LuaFramework;
using msg_class;

/// <summary>
/// 渠道登录验证: 把渠道 SDK 给的登录凭证交给服务器验证 (role_login_auth), 通过后用渠道账号登录
/// </summary>
public class LoginAuthMgr
{
    // role_login_auth 里 kv 的 key (字符串段)
    private const short KEY_AUTHTOKEN = 5001;
    private const short KEY_LOGINSIGN = 5002;
    private const short KEY_APPID = 5003;
    private const short KEY_PLAYERID = 5004;
    private const short KEY_TS = 5005;
    private const short KEY_ACCOUNT = 5006;     // 验证通过后服务器给的渠道账号

    private static LoginAuthMgr m_instance = null;
    public static LoginAuthMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LoginAuthMgr();
            }
            return m_instance;
        }
    }

    public void VIVOSendToken(NetworkManager net, string strChannelID, string strAuthToken)
    {
        List<kv> listKv = new List<kv>();
        listKv.Add(new kv(KEY_AUTHTOKEN, strAuthToken));
        SendToken(net, strChannelID, listKv);
    }

    /// <summary>
    /// Huawei sends four pairs in this order: sign, app id, player id and timestamp, under keys
    /// 5002 to 5005.
    /// </summary>
    public void HUAWEISendToken(NetworkManager net, string strChannelID, string strLoginSign, string strAppID, string strPlayerID, string strTs)
    {
        List<kv> listKv = new List<kv>();
        listKv.Add(new kv(KEY_LOGINSIGN, strLoginSign));
        listKv.Add(new kv(KEY_APPID, strAppID));
        listKv.Add(new kv(KEY_PLAYERID, strPlayerID));
        listKv.Add(new kv(KEY_TS, strTs));
        SendToken(net, strChannelID, listKv);
    }

    public void BAIDUSendToken(NetworkManager net, string strChannelID, string strAuthToken)
    {
        List<kv> listKv = new List<kv>();
        listKv.Add(new kv(KEY_AUTHTOKEN, strAuthToken));
        SendToken(net, strChannelID, listKv);
    }

    public void VIVOLoginAuth(List<kv> listPlatform, ushort uResult)
    {
        LoginAuth(listPlatform, uResult);
    }

    public void HUAWEILoginAuth(List<kv> listPlatform, ushort uResult)
    {
        LoginAuth(listPlatform, uResult);
    }

    public void BAIDULoginAuth(List<kv> listPlatform, ushort uResult)
    {
        LoginAuth(listPlatform, uResult);
    }

    private void SendToken(NetworkManager net, string strChannelID, List<kv> listKv)
    {
        role_login_auth_c2s.Data data = MessageSender.Role_login_auth_c2s_data;
        data.channelid = strChannelID;
        data.platform = listKv;
        net.Send(role_login_auth_c2s.MSGID, data.ToBytes());
    }

    // 验证结果: 0 通过, 用服务器给的渠道账号登录
    private void LoginAuth(List<kv> listPlatform, ushort uResult)
    {
        string strAccount = string.Empty;
        // Scans every pair without stopping early, so if KEY_ACCOUNT appears twice the last value
        // is used.
        for (int i = 0; i < listPlatform.Count; i++)
        {
            if (listPlatform[i].key == KEY_ACCOUNT)
            {
                strAccount = listPlatform[i]._value_string;
            }
        }

        // Both a nonzero result and a missing or empty account count as failure; e.g. result 0
        // with no 5006 pair still shows the failure notice.
        if (uResult != 0 || string.IsNullOrEmpty(strAccount))
        {
            NoticeMgr.Instance().Notice("登录验证失败");
            return;
        }

        ServerMsgMgr.Instance().RoleLogin(strAccount, GameDefine.LOGIN_TAG_PLATFORM, string.Empty, string.Empty, string.Empty);
    }
}
