/*
 * Wraps YunVa voice for room talk turns. StartTalk records when the turn is the local player's and
 * notifies listeners for every player, EndTalk stops recording and OnRecordUploaded sends the
 * uploaded URL to the server. ReceiveTalk keeps each allowed speaker's latest URL and tells
 * listeners, and PlayPlayerTalk plays it on request. ImLogOut clears the recording flag and the
 * stored URLs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 云娃语音: 登录语音服务, 房间里轮到自己说话时录音, 说完把语音地址发给服务器;
/// 收到别人的语音时通知界面, 由界面决定播放
/// </summary>
public class YWSoundMgr
{
    public delegate void EventStartTalk(ulong uPlayerID);
    public delegate void EventReceiveVoice(ulong uPlayerID);

    public EventStartTalk m_evnetStartTalk;
    public EventReceiveVoice m_eventReceiveVoice;

    private static YWSoundMgr m_instance;

    /// <summary>
    /// Set only by StartTalk for the local player, so EndTalk stops a recording only if one was
    /// started.
    /// </summary>
    private bool m_bRecording = false;
    // 每个玩家最近一条语音的地址
    private Dictionary<ulong, string> m_dicVoiceUrl = new Dictionary<ulong, string>();

    public static YWSoundMgr Instance()
    {
        if (m_instance == null)
        {
            m_instance = new YWSoundMgr();
        }
        return m_instance;
    }

    public void ImLogIn(string strAccount, string strServerID)
    {
        YunVaVoice.Login(strAccount, strServerID, OnLogin);
    }

    public void ImLogOut()
    {
        m_bRecording = false;
        m_dicVoiceUrl.Clear();
        YunVaVoice.Logout();
    }

    /// <summary>
    /// 服务器允许某个玩家说话; 是自己就开始录音
    /// </summary>
    public void StartTalk(ulong uPlayerID)
    {
        if (uPlayerID == AccountInfoMgr.Instance().PlayerID)
        {
            m_bRecording = true;
            YunVaVoice.StartRecord();
        }
        // Fired for every player given a turn, not just the local one.
        if (m_evnetStartTalk != null)
        {
            m_evnetStartTalk(uPlayerID);
        }
    }

    /// <summary>
    /// 说话时间到: 停止录音, 上传后把地址发给服务器
    /// </summary>
    public void EndTalk()
    {
        if (!m_bRecording)
        {
            return;
        }
        // Cleared before StopRecord, so repeated EndTalk calls stop and upload only once.
        m_bRecording = false;
        YunVaVoice.StopRecord(OnRecordUploaded);
    }

    /// <summary>
    /// 收到别人的语音; 关闭了语音或对方在黑名单里时不理会
    /// </summary>
    public void ReceiveTalk(ulong uPlayerID, string strUrl)
    {
        if (!AccountInfoMgr.Instance().IsCanVoice())
        {
            return;
        }
        List<RelationInfo> listBlack = AccountInfoMgr.Instance().BlackList;
        // A sender on the black list, matched by role id, is ignored before anything is stored.
        if (listBlack != null && listBlack.Exists(o => o.m_lRoleID == uPlayerID))
        {
            return;
        }
        // A newer message from the same player replaces the older URL.
        m_dicVoiceUrl[uPlayerID] = strUrl;
        if (m_eventReceiveVoice != null)
        {
            m_eventReceiveVoice(uPlayerID);
        }
    }

    public void PlayPlayerTalk(ulong uPlayerID)
    {
        string strUrl = null;
        // A player with no stored voice plays nothing.
        if (m_dicVoiceUrl.TryGetValue(uPlayerID, out strUrl))
        {
            YunVaVoice.Play(strUrl);
        }
    }

    public void StopPlayTalk()
    {
        YunVaVoice.StopPlay();
    }

    private void OnLogin(int nResult, string strMsg)
    {
        // A failed login is only logged; there is no retry.
        if (nResult != 0)
        {
            Debug.LogWarning("YWSoundMgr: voice login failed: " + strMsg);
        }
    }

    private void OnRecordUploaded(int nResult, string strUrl)
    {
        // A failed upload or empty URL sends nothing to the server.
        if (nResult != 0 || string.IsNullOrEmpty(strUrl))
        {
            return;
        }
        ServerMsgMgr.Instance().SendTalk(strUrl);
    }
}
