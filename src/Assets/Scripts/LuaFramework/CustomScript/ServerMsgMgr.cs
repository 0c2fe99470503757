/*
 * Carries messages between the game server and the client's managers and panels. Each public
 * request method takes a payload object from MessageSender, fills its fields, serializes it with
 * ToBytes and sends it on m_netServer under that message's MSGID. Each handle_ method receives the
 * decoded message as object, casts it to the matching Data type and, in most cases, hands the
 * fields to a singleton manager or panel, often after copying them into client-side types.
 * Requests and replies are tied together only by message type; nothing here waits for or matches a
 * reply. The longest flow is the match start: the start-room reply switches game state and
 * connects to a server, and the connect callback either falls back to the hall or sends the join
 * request.
 */
using UnityEngine;
using LuaInterface;
using msg_class;
using System.Collections.Generic;
using LuaFramework;
using UnityEngine.UI;
using System;

public partial class ServerMsgMgr
{
	//fengchanchoujiang
	private void handle_luck_lottery_s2c(object msg)
	{
		// The cast assumes the dispatcher passes exactly luck_lottery_s2c.Data; any other object
		// type throws InvalidCastException. Every handler below relies on the same direct cast.
		var data = (luck_lottery_s2c.Data)msg;
		// Both the per-player data and the reward item go to FeastLotteryMgr unchanged; this
		// handler does no checking of its own.
		FeastLotteryMgr.Instance().OnTryLotteryResult(data.pdatas, data.rewarditem);
	}
	
	private void handle_update_luck_lottery_s2c(object msg)
	{
		var data = (update_luck_lottery_s2c.Data)msg;
		// Only the changed lottery item is sent here, so FeastLotteryMgr updates its existing
		// state rather than reinitialising it.
		FeastLotteryMgr.Instance().TakenChanged(data.lotteryitem);
	}
	//chat service
	//////////////////////////////////////////////////////////////////////////
	//deal with get chat role info
	private void handle_get_roleicons_s2c(object msg)
	{
		var data = (get_roleicons_s2c.Data)msg;
		// Builds one ChatUserData per returned role, in the server's order. An empty roles list
		// still produces an empty list, and GetUserData is still called with it.
		var listUserData = new List<ChatUserData>();
		for (int i = 0; i < data.roles.Count; ++i)
		{
			var userData = new ChatUserData();
			userData.IconId = data.roles[i].icon;
			userData.IsFriend = data.roles[i].isfriend;
			userData.NickName = data.roles[i].name;
			userData.RoleId = data.roles[i].roleid;
			listUserData.Add(userData);
		}
		// The whole batch goes to ChatMgr in one call, after every role has been copied.
		ChatMgr.Instance.GetUserData(listUserData);
	}
	//request get chat role info
	public void ReqGetChatRoleInfo(List<UInt64> list_roleIds)
	{
		// The caller's list is stored by reference in the payload and serialized straight away by
		// ToBytes.
		var data = MessageSender.Get_roleicons_c2s_data;
		data.roleids = list_roleIds;
		m_netServer.Send(get_roleicons_c2s.MSGID, data.ToBytes());
	} //////////////////////////////////////////////
	
	//deal with regist chat
	private void handle_regist_chat_s2c(object msg)
	{
		var data = (regist_chat_s2c.Data)msg;
		
		var result = data.result;
	}
	//request chat regist
	public void ReqRegistChat(string resultCode)
	{
		var data = MessageSender.Regist_chat_c2s_data;
		// The caller's string is sent unchanged as registerid.
		data.registerid = resultCode;
		m_netServer.Send(regist_chat_c2s.MSGID, data.ToBytes());
	} //////////////////////////////////////////////
	
	//deal with trumpet control
	private void handle_chat_s2c(object msg)
	{
		var data = (chat_s2c.Data)msg;
		// Copies the sender's id, icon, name, text and time from the broadcast into a TrumpetData
		// before ChatMgr stores it.
		var trumpetData = new TrumpetData();
		trumpetData.RoleId = data.roleid;
		trumpetData.RoleIconId = data.roleicon;
		trumpetData.RoleName = data.rolename;
		trumpetData.Message = data.msginfo;
		trumpetData.ChatTime = data.chattime;
		ChatMgr.Instance.AddTrumpetData(trumpetData);
	}
	//request trumpet send
	public void ReqChatTrumpet(string info)
	{
		var data = MessageSender.Chat_c2s_data;
		data.msginfo = info;
		m_netServer.Send(chat_c2s.MSGID, data.ToBytes());
	} //////////////////////////////////////////////
	
	//////////////////////////////////////////////////////////////////////
	
	//deal with zhandui init data
	private void handle_init_zhandui_s2c(object msg)
	{
		var data = (init_zhandui_s2c.Data)msg;
		// Eight fields are passed by position, so their order here must match the parameter order
		// of ZDMgr.InitData.
		ZDMgr.Instance().InitData(data.zhanduiid, data.attentions, data.zhanduiname, data.outcooltime, data.newmemapply, data.identity, data.state, data.matchleaderid);
	}
	
	//deal with zhandui create
	//request create zhandui
	public void ZhanduiCreate(ushort uIconID, string strName, string strNotice)
	{
		// Sends icon, name and notice exactly as given; this method does no validation of length
		// or content.
		var data = MessageSender.Zhandui_create_c2s_data;
		data.icon = uIconID;
		data.name = strName;
		data.notice = strNotice;
		m_netServer.Send(zhandui_create_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_create_s2c(object msg)
	{
		var data = (zhandui_create_s2c.Data)msg;
		var info = new ZDInfo();
		// The reply has no leader field read here; the leader is set to the local player's
		// PlayerID, since the player who created it is the one receiving this reply.
		info.uLeaderID = AccountInfoMgr.Instance().PlayerID;
		info.nID = data.zhanduiid;
		info.strName = data.name;
		info.strNotice = data.notice;
		info.uCurNum = data.curnum;
		info.uMaxNum = data.maxnum;
		info.uFansNum = data.fansnum;
		info.uIconID = data.icon;
		info.uLevel = data.level;
		info.uRankNum = data.rankno;
		info.uScore = data.score;
		ZDMgr.Instance().OnCreateZD(info);
	}//***********************
	//***********************
	
	//deal with zhandui applyjoin
	//request join zhandui
	public void ZDApplyJoin(UInt64 uID)
	{
		var data = MessageSender.Zhandui_applyadd_c2s_data;
		data.zhanduiid = uID;
		m_netServer.Send(zhandui_applyadd_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_applyadd_s2c(object msg)
	{
		var data = (zhandui_applyadd_s2c.Data)msg;
		// Only a zero result reaches ZDMgr; any other result is dropped with no notice shown.
		if (data.result == 0)
		{
			// applyresult is turned into a bool: 1 gives true, and every other value, including 0
			// and 2, gives false.
			ZDMgr.Instance().OnJoinZD(data.zhanduiid, data.applyresult == 1);
		}
	}//***********************
	//***********************
	
	//handle get zhandui info
	//request zhandui info
	public void RequestZhanduiInfo(UInt64 uID)
	{
		var data = MessageSender.Zhandui_info_c2s_data;
		data.zhanduiid = uID;
		m_netServer.Send(zhandui_info_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_info_s2c(object msg)
	{
		var data = (zhandui_info_s2c.Data)msg;
		// Unlike the view reply, this one carries the leader's numeric id, which goes into
		// uLeaderID.
		var info = new ZDInfo();
		info.uLeaderID = data.leader;
		info.nID = data.zhanduiid;
		info.strName = data.name;
		info.strNotice = data.notice;
		info.uCurNum = data.curnum;
		info.uMaxNum = data.maxnum;
		info.uFansNum = data.fansnum;
		info.uIconID = data.icon;
		info.uLevel = data.level;
		info.uRankNum = data.rankno;
		info.uScore = data.score;
		// The event list is handed over before the info record, so ZDMgr has the events stored by
		// the time OnGetMineZDInfo runs.
		ZDMgr.Instance().OnGetZDEvent(data.eventdata); //zhandui event
		ZDMgr.Instance().OnGetMineZDInfo(info);//zhandui info
	}//***********************
	//***********************
	
	//handle get other zhandui info
	//request other zhandui info
	public void ZDViewInfo(UInt64 uID)
	{
		var data = MessageSender.Zhandui_view_c2s_data;
		data.zhanduiid = uID;
		m_netServer.Send(zhandui_view_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_view_s2c(object msg)
	{
		var data = (zhandui_view_s2c.Data)msg;
		var info = new ZDInfo();
		// This reply names the leader only as a string, so uLeaderID is set to 0 and strLeaderName
		// holds the name. The honor list that follows is stored under the viewed zhanduiid, not
		// the player's own.
		info.uLeaderID = 0;
		info.strLeaderName = data.leader;
		info.nID = data.zhanduiid;
		info.strName = data.name;
		info.strNotice = data.notice;
		info.uCurNum = data.curnum;
		info.uMaxNum = data.maxnum;
		info.uFansNum = data.fansnum;
		info.uIconID = data.icon;
		info.uLevel = data.level;
		info.uRankNum = data.rankno;
		info.uScore = data.score;
		ZDMgr.Instance().OnGetOtherZDInfo(info);
		//add honor list
		ZDMgr.Instance().OnAddHonorList(data.zhanduiid, data.honors);
		
	}//************************
	//************************
	
	//request changing zhandui icon
	public void RequestChangeZhanduiIcon(ushort uID)
	{
		var data = MessageSender.Zhandui_chgicon_c2s_data;
		// The icon id is sent as given; the confirmed icon arrives in handle_zhandui_chgicon_s2c.
		data.icon = uID;
		m_netServer.Send(zhandui_chgicon_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_chgicon_s2c(object msg)
	{
		var data = (zhandui_chgicon_s2c.Data)msg;
		// The icon from the reply, not the value that was requested, is what ZDMgr applies.
		ZDMgr.Instance().OnChangeIcon(data.icon);
	}//************************
	//************************
	
	//request changing zhandui notice
	public void RequestChangeZhanduiNotice(string strNotice)
	{
		var data = MessageSender.Zhandui_chgnotice_c2s_data;
		data.notice = strNotice;
		m_netServer.Send(zhandui_chgnotice_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_chgnotice_s2c(object msg)
	{
		var data = (zhandui_chgnotice_s2c.Data)msg;
		
		// As with the icon, the notice text comes from the server's reply.
		ZDMgr.Instance().OnChangeNotice(data.notice);
	}//************************
	//************************
	
	
	//request my zhandui members info
	public void RequestZhanduiMembers(UInt64 uID)
	{
		var data = MessageSender.Zhandui_members_c2s_data;
		data.zhanduiid = uID;
		m_netServer.Send(zhandui_members_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_members_s2c(object msg)
	{
		var data = (zhandui_members_s2c.Data)msg;
		
		// Each member becomes a Corps for ChatMgr, in the server's order; an empty members list
		// still calls SetCorpsList with an empty list.
		var listCorps = new List<Corps>();
		for (int i = 0; i < data.members.Count; ++i)
		{
			var corps = new Corps();
			corps.Channel = data.members[i].channel;
			corps.Contribution = data.members[i].contribution;
			corps.FriendState = data.members[i].friendstate;
			corps.Grade = data.members[i].grade;
			corps.IconId = data.members[i].icon;
			corps.Identity = data.members[i].identity;
			corps.NickName = data.members[i].name;
			corps.RoleId = data.members[i].roleid;
			corps.Star = data.members[i].star;
			corps.State = data.members[i].state;
			// appKey is looked up from the member's channel through ChannelAppKey.GetAppKey at the
			// time the reply arrives.
			corps.appKey = ChannelAppKey.GetAppKey(data.members[i].channel);
			listCorps.Add(corps);
		}
		ChatMgr.Instance.SetCorpsList(listCorps);
		
		// The same reply is then given raw to ZDMgr, so ChatMgr and ZDMgr each hold their own view
		// of the member list.
		ZDMgr.Instance().OnGetMembersInfo(data.members);
	}//****************************
	//****************************
	
	//deal with staff applyadd
	private void handle_zhandui_newmem_apply_s2c(object msg)
	{
		//zhandui_newmem_apply_s2c
		var data = (zhandui_newmem_apply_s2c.Data)msg;
		// No fields of the message are read; ZDMgr is only signalled. The applicant list itself
		// comes from RequestViewNewMembers, whose reply goes to handle_zhandui_new_members.
		ZDMgr.Instance().OnGetNewmemberCheckNotice();
	}
	
	//request new members
	public void RequestViewNewMembers()
	{
		// The payload is sent without setting any field.
		var data = MessageSender.Zhandui_new_members_c2s_data;
		m_netServer.Send(zhandui_new_members_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_new_members(object msg)
	{
		var data = (zhandui_new_members_s2c.Data)msg;
		ZDMgr.Instance().OnGetNewMember(data.members);
	}//*******************************
	//*******************************
	
	//request ok staff into zhandui
	public void PermitZDNewmember(UInt64 uID)
	{
		var data = MessageSender.Zhandui_newmember_permit_c2s_data;
		data.roleid = uID;
		m_netServer.Send(zhandui_newmember_permit_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_newmember_permit_s2c(object msg)
	{
		var data = (zhandui_newmember_permit_s2c.Data)msg;
		// Both the accepted role and the zhandui id go to ZDMgr.
		ZDMgr.Instance().OnPermitedPlayer(data.roleid, data.zhanduiid);
	}//**************************
	//**************************
	
	//request refuse staff into zhandui
	public void RefuseZDNewmember(UInt64 uID)
	{
		var data = MessageSender.Zhandui_newmember_refuse_c2s_data;
		data.roleid = uID;
		m_netServer.Send(zhandui_newmember_refuse_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_newmember_refuse_s2c(object msg)
	{
		var data = (zhandui_newmember_refuse_s2c.Data)msg;
		// The refuse reply carries the zhandui name instead of its id, and that name is what ZDMgr
		// receives.
		ZDMgr.Instance().OnRefusedPlayer(data.roleid, data.zhanduiname);
	}//**************************
	//**************************
	
	//request set new recruit standard
	public void BroadZDRecruit(bool bNeedCheck, ushort uNeedGrade, string strNotice)
	{
		var data = MessageSender.Zhandui_notice_recruit_c2s_data;
		
		// The bool is encoded for the wire as 1 when a check is needed and 0 when not.
		data.chktype = (ushort)(bNeedCheck ? 1 : 0);
		data.needgrade = uNeedGrade;
		data.notice = strNotice;
		m_netServer.Send(zhandui_notice_recruit_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_notice_recruit_s2c(object msg)
	{
		//notice_recruit_s2c
		var data = (zhandui_notice_recruit_s2c.Data)msg;
		NoticeMgr.Instance().Notice(13005);//change recruit info return ok
	}//******************************
	//******************************
	
	//request change zhandui leader
	public void ZDChangeLeader(UInt64 uPlayerID)
	{
		var data = MessageSender.Zhandui_chgleader_c2s_data;
		data.roleid = uPlayerID;
		m_netServer.Send(zhandui_chgleader_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_chgleader_s2c(object msg)
	{
		var data = (zhandui_chgleader_s2c.Data)msg;
		// This reply gives only the new leader's id. The separate newleader message below also
		// carries the former leader's name.
		ZDMgr.Instance().OnChangeLeaderInMyZD(data.newleaderid);
	}
	
	private void handle_zhandui_newleader_s2c(object msg)
	{
		var data = (zhandui_newleader_s2c.Data)msg;
		// Passes the former leader's name together with the new leader's id, using a different
		// ZDMgr method from the chgleader reply.
		ZDMgr.Instance().OnGetNewLeader(data.orileadername, data.newleaderid);
	}//******************************
	//******************************
	
	//request kick member out of zd
	public void ZDKickMember(UInt64 uPlayerID)
	{
		var data = MessageSender.Zhandui_kick_member_c2s_data;
		data.roleid = uPlayerID;
		m_netServer.Send(zhandui_kick_member_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_kick_member_s2c(object msg)
	{
		var data = (zhandui_kick_member_s2c.Data)msg;
		// The removed role id goes to ZDMgr, which drops it from the player's own member list.
		ZDMgr.Instance().KickMemberInMyZD(data.roleid);
	}//*******************************
	//*******************************
	
	//deal zhandui invite
	//request invite some player
	public void ZDInviteMember(UInt64 uPlayerID)
	{
		var data = MessageSender.Zhandui_invite_c2s_data;
		data.roleid = uPlayerID;
		// The inviter's zhandui name is read from ZDMgr when the request is sent, so it must
		// already be loaded; otherwise whatever GetMyZDName returns at that time is sent.
		data.zhanduiname = ZDMgr.Instance().GetMyZDName();
		m_netServer.Send(zhandui_invite_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_invite_notice_s2c(object msg)
	{
		var data = (zhandui_invite_notice_s2c.Data)msg;
		// Inviter name, zhandui name, id and leader are passed straight to ZDInvitePanel.
		ZDInvitePanel.Instance().RefreshNotice(data.invitename, data.zhanduiname, data.zhanduiid, data.zhanduileader);
	}
	
	private void handle_zhandui_invite_refuse_s2c(object msg)
	{
		//refuse_s2c
		var data = (zhandui_invite_refuse_s2c.Data)msg;
		NoticeMgr.Instance().Notice(13007);//invite return refuse
	}
	
	private void handle_zhandui_invite_agree_s2c(object msg)
	{
		//agree_s2c
		var data = (zhandui_invite_agree_s2c.Data)msg;
		NoticeMgr.Instance().Notice(13008);//invite return agree
	}
	
	private void handle_zhandui_invite_answer_s2c(object msg)
	{
		//answer_s2c
		var data = (zhandui_invite_answer_s2c.Data)msg;
		// Only a zero result acts. The mail panel is closed before ZDYulanPanel opens, and the
		// join is recorded as accepted by passing true.
		if (data.result == 0)
		{
			MailPanel.Instance().SetEnable(false);
			ZDYulanPanel.Instance().SetEnable(true);
			ZDMgr.Instance().OnJoinZD(data.zhanduiid, true);
		}
	}
	
	//request answer to Leader
	public void ZDInviteAnswer(ushort answerId, UInt64 zhanduiId, UInt64 zhanduiLeader)
	{
		//answer_c2s
		var data = MessageSender.Zhandui_invite_answer_c2s_data;
		// answerId is sent as a raw ushort, unlike ZDAnswerMatchInvite, which converts a bool to 1
		// or 0.
		data.answer = answerId;
		data.zhanduiid = zhanduiId;
		data.zhanduileader = zhanduiLeader;
		m_netServer.Send(zhandui_invite_answer_c2s.MSGID, data.ToBytes());
	}//*************************************
	//*************************************
	
	//request my zhandui honor info
	public void ZDHonor()
	{
		var data = MessageSender.Zhandui_honor_c2s_data;
		m_netServer.Send(zhandui_honor_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_honor_s2c(object msg)
	{
		var data = (zhandui_honor_s2c.Data)msg;
		// The honors are stored under the player's own id from GetMyID, and the panel is refreshed
		// only after they are stored, so it reads the new list.
		ZDMgr.Instance().OnAddHonorList(ZDMgr.Instance().GetMyID(), data.honors);
		ZDHonorPanel.Instance().Refresh();
	}//****************************
	//****************************
	
	//request focus on zd
	public void ZDAttention(UInt64 uID)
	{
		var data = MessageSender.Zhandui_attention_c2s_data;
		data.zhanduiid = uID;
		m_netServer.Send(zhandui_attention_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_attention_s2c(object msg)
	{
		var data = (zhandui_attention_s2c.Data)msg;
		// The followed zhanduiid from the reply is added to ZDMgr's care list.
		ZDMgr.Instance().OnAddResetCareList(data.zhanduiid);
	}//****************************8
	//****************************8
	
	//request cancel careList
	public void ZDCancelAttentions(UInt64 uID)
	{
		var data = MessageSender.Zhandui_cancle_attention_c2s_data;
		// The payload field is spelled cancleid, matching the message type name.
		data.cancleid = uID;
		m_netServer.Send(zhandui_cancle_attention_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_cancle_attentions_s2c(object msg)
	{
		var data = (zhandui_cancle_attention_s2c.Data)msg;
		// Removes the cancelled id that the server echoes back.
		ZDMgr.Instance().OnRemoveList(data.cancleid);
	}//******************************
	//******************************
	
	//request out zhandui
	public void ZDOut()
	{
		var data = MessageSender.Zhandui_out_c2s_data;
		m_netServer.Send(zhandui_out_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_out_s2c(object msg)
	{
		//out_s2c
		var data = (zhandui_out_s2c.Data)msg;
		// ZDMgr clears its state before the notice is shown.
		ZDMgr.Instance().OnExitZD();
		NoticeMgr.Instance().Notice(13006);//out return ok
	}
	
	private void handle_zhandui_out_cooltime_s2c(object msg)
	{
		var data = (zhandui_out_cooltime_s2c.Data)msg;
		// The cooling time from the server replaces whatever ZDMgr held.
		ZDMgr.Instance().RefreshCoolTime(data.cooltime);
	}//************************
	//************************
	
	//request get cared zhanduis
	public void ZDGetAttentios()
	{
		var data = MessageSender.Zhandui_attentions_c2s_data;
		m_netServer.Send(zhandui_attentions_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_attentios_s2c(object msg)
	{
		var data = (zhandui_attentions_s2c.Data)msg;
		// The list goes to ZDMgr without being copied.
		ZDMgr.Instance().OnGetCareList(data.list);
	}//***********************
	//***********************
	
	//request get recruit zhandui
	public void ZDGetRecruitList()
	{
		var data = MessageSender.Zhandui_list_c2s_data;
		m_netServer.Send(zhandui_list_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_list_s2c(object msg)
	{
		var data = (zhandui_list_s2c.Data)msg;
		// The recruit list is forwarded as it arrived.
		ZDMgr.Instance().OnGetRecruitList(data.list);
	}//**************************
	//**************************
	
	//request get my zhandui match info
	public void ZDGotoMatchHall()
	{
		var data = MessageSender.Zhandui_match_c2s_data;
		// The player's current RoomName is sent as the gamename used in the match hall.
		data.gamename = AccountInfoMgr.Instance().RoomName;
		m_netServer.Send(zhandui_match_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_s2c(object msg)
	{
		
		var data = (zhandui_match_s2c.Data)msg;
		var info = new ZDInfo();
		info.nID = data.zhanduiid;
		info.strName = data.zhanduiname;
		info.uIconID = data.icon;
		// score and rankno are narrowed with explicit casts; in C#'s default unchecked context a
		// value above 65535 keeps only its low 16 bits, so 70000 would become 4464.
		info.uScore = (ushort)data.score;
		info.uRankNum = (ushort)data.rankno;
		// Both member lists, the leader and the assembled ZDInfo go to ZDMgr in a single call.
		ZDMgr.Instance().InitMatchInfo(data.matmembers, data.members, data.leader, info);
		
	}//**************************
	//**************************
	
	//out match hall and fire team
	public void ZDOutMatch()
	{
		// Same pattern as the other requests; the explicit type name behaves the same as var.
		zhandui_out_match_c2s.Data data = MessageSender.Zhandui_out_match_c2s_data;
		m_netServer.Send(zhandui_out_match_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_out_match_s2c(object msg)
	{
		var data = (zhandui_out_match_s2c.Data)msg;
		// The role that left is taken out of ZDMgr's match member list.
		ZDMgr.Instance().RemoveFireMember(data.outrole);
	}//****************************
	//****************************
	
	//leader kick out member
	public void ZDKickMatchMember(UInt64 uID)
	{
		var data = MessageSender.Zhandui_match_kickrole_c2s_data;
		data.kickroleid = uID;
		m_netServer.Send(zhandui_match_kickrole_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_kickrole_s2c(object msg)
	{
		var data = (zhandui_match_kickrole_s2c.Data)msg;
		// If the kicked role is the local player, a notice is shown and ZDFirePanel is closed
		// first. The role is then removed from the list either way.
		if (data.outrole == AccountInfoMgr.Instance().PlayerID)
		{
			NoticeMgr.Instance().Notice(13020);
			ZDFirePanel.Instance().SetEnable(false);
		}
		ZDMgr.Instance().RemoveFireMember(data.outrole);
	}//***************************
	//***************************
	
	//invite someone to match team
	public void ZDInviteMatch(UInt64 uID)
	{
		var data = MessageSender.Zhandui_match_invite_c2s_data;
		data.inviteroleid = uID;
		m_netServer.Send(zhandui_match_invite_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_invite_s2c(object msg)
	{
		var data = (zhandui_match_invite_s2c.Data)msg;
	}
	
	private void handle_zhandui_match_tell_invite_s2c(object msg)
	{
		var data = (zhandui_match_tell_invite_s2c.Data)msg;
		// Only the leader's name is shown in the invite notice.
		NoticeMgr.Instance().NoticeZDMatchInvite(data.leadername);
	}
	
	public void ZDAnswerMatchInvite(bool bOK)
	{
		var data = MessageSender.Zhandui_match_answer_invite_c2s_data;
		data.gamename = AccountInfoMgr.Instance().RoomName;
		// The bool becomes 1 for accept and 0 for refuse. The current RoomName goes with the
		// answer, as in ZDGotoMatchHall.
		data.answer = (ushort)(bOK ? 1 : 0);
		m_netServer.Send(zhandui_match_answer_invite_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_add_role_s2c(object msg)
	{
		
		var data = (zhandui_match_add_role_s2c.Data)msg;
		// New members from the reply are added to the existing match list.
		ZDMgr.Instance().AddFireMember(
			data.members);
	}//******************************
	//******************************
	
	//request leader start game
	public void ZDStartMatchFight()
	{
		var data = MessageSender.Zhandui_match_start_c2s_data;
		m_netServer.Send(zhandui_match_start_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_start_s2c(object msg)
	{
		var data = (zhandui_match_start_s2c.Data)msg;
		// Zero means the start went through, and ZDMgr switches to match mode.
		if (data.result == 0)
		{
			ZDMgr.Instance().ChangeToMatch();
		}
		else
		{
			// Any nonzero result is used directly as the notice id, so the server's result codes
			// must match notice table ids.
			NoticeMgr.Instance().Notice(data.result);
		}
	}//*********************
	//*********************
	
	//hanle match waiting
	private void handle_zhandui_match_waiting_s2c(object msg)
	{
		var data = (zhandui_match_waiting_s2c.Data)msg;
		// Passes the waiting members and the startroom value to ZDMgr.
		ZDMgr.Instance().MatchWaiting(data.members, data.startroom);
	}
	
	//request out match waiting
	public void ZDMatchOutWaiting()
	{
		var data = MessageSender.Zhandui_match_out_waiting_c2s_data;
		m_netServer.Send(zhandui_match_out_waiting_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_out_waiting_s2c(object msg)
	{
		//out_waiting_s2c
		var data = (zhandui_match_out_waiting_s2c.Data)msg;
		// Score, rank and both member lists are handed back so ZDMgr can restore the match hall
		// view.
		ZDMgr.Instance().BackToMatchHall(data.score, data.rankno, data.members, data.matmembers);
	}
	
	private void handle_zhandui_match_start_room_s2c(object msg)
	{
		
		var data = (zhandui_match_start_room_s2c.Data)msg;
		// Values above 100 are divided by 100 using integer division, and smaller values are kept.
		// For example, 305 becomes 3, 250 becomes 2, and 100 stays 100.
		AccountInfoMgr.Instance().RoomType = data.roomtype > 100 ? (byte)(data.roomtype / 100) : (byte)data.roomtype;
		// OnLineState is compared as an int; only the value 0 triggers DisConnectActive, and the
		// steps below run in either case.
		if ((int)NetManager.Instance().OnLineState == 0)
		{
			DisConnectActive(8);//game server false, hall is still online
		}
		
		// The waiting panel is hidden and the loading panel shown before the state change to
		// eGameState_Game.
		ZDMatchWaitingPanel.Instance().SetEnable(false);
		GameLoadingPanel.Instance().SetEnable(true);
		GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Game);
		//to connect special server
		server sp;
		// Always connects to the first entry of ServerList, so the list must hold at least one
		// server or indexing throws.
		sp = ServerList[0];
		// The connect result goes to OnConnectWithZDMatch, which decides between joining and going
		// back to the hall.
		ConnectServer(sp.serverip, sp.port, OnConnectWithZDMatch);
	}//**************************
	//**************************
	
	private void OnConnectWithZDMatch(bool bConnect)
	{
		// When the connection fails, the state and panels are switched back to the hall and a
		// notice is shown, so the loading panel does not stay open.
		if (!bConnect)
		{
			//back to hall
			GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Hall);
			GameLoadingPanel.Instance().SetEnable(false);
			HallPanel.Instance().SetEnable(true);
			NoticeMgr.Instance().Notice(5008);
			return;
		}
		// JoinRoomKey is cleared before the join request is sent.
		AccountInfoMgr.Instance().JoinRoomKey = string.Empty;//empty the key
		ZDJoinGame();
	}
	
	//request join match game
	public void ZDJoinGame()
	{
		var data = MessageSender.Zhandui_join_c2s_data;
		// The join request carries only the local PlayerID.
		data.playerid = AccountInfoMgr.Instance().PlayerID;
		m_netServer.Send(zhandui_join_c2s.MSGID, data.ToBytes());
	}//*********************
	//*********************
	
	//request on line and off line
	public void ZDInLine(ushort uState)
	{
		var data = MessageSender.Zhandui_match_isline_c2s_data;
		// uState is sent unchanged; the caller chooses the value.
		data.state = uState;
		m_netServer.Send(zhandui_match_isline_c2s.MSGID, data.ToBytes());
	}//********************************
	//********************************
	
	private void handle_zhandui_gameover_s2c(object msg)
	{
		
		var data = (zhandui_gameover_s2c.Data)msg;
		// The join key is cleared as soon as the game ends, matching the clearing done on connect.
		AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
		// The level is reported to ThirdInterFace using the RoomType set in
		// handle_zhandui_match_start_room_s2c, converted to a string.
		ThirdInterFace.Instance().FinishLevel(AccountInfoMgr.Instance().RoomType.ToString());
		
		// Scores are given to the end panel before the state changes to eGameState_End, so they
		// are in place when that state takes effect.
		ZDEndFightPanel.Instance().SetData(data.zhduiscores);
		
		GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_End);
	}//*******************
	//*******************
	
	//deal change leader
	private void handle_zhandui_match_newleader_s2c(object msg)
	{
		
		var data = (zhandui_match_newleader_s2c.Data)msg;
		// The new match team leader goes to ZDMgr.
		ZDMgr.Instance().MatchTeamChangeLeader(data.newleader);
	}//*****************
	//*****************
	
	//request modify my gamename in zhandui match
	public void ZDChangeGamename(string strName)
	{
		var data = MessageSender.Zhandui_match_chg_gamename_c2s_data;
		data.gamename = strName;
		m_netServer.Send(zhandui_match_chg_gamename_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_match_chg_gamename_s2c(object msg)
	{
		
		var data = (zhandui_match_chg_gamename_s2c.Data)msg;
		// The role id and its new game name come from the reply, so every member's view is
		// updated, not only the requester's.
		ZDMgr.Instance().ChangeGameNameInMatch(data.roleid, data.gamename);
	}
	//***********************************
	//***********************************
	public void ZDGetRankData()
	{
		// Asks for the current ranking; the reply goes to handle_zhandui_rank_s2c.
		var data = MessageSender.Zhandui_rank_c2s_data;
		m_netServer.Send(zhandui_rank_c2s.MSGID, data.ToBytes());
	}
	
	public void ZDGetHistoryRankData()
	{
		// Asks for the historic ranking; the reply goes to handle_zhandui_hfirst_rank_s2c.
		var data = MessageSender.Zhandui_hfirst_rank_c2s_data;
		m_netServer.Send(zhandui_hfirst_rank_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_zhandui_rank_s2c(object msg)
	{
		var data = (zhandui_rank_s2c.Data)msg;
		// ranknum works as a version for the cached ranking. If RankMgr holds 5 and the reply says
		// 6, the version becomes 6 and the list is rebuilt. If the reply also says 5,
		// UpdateZDRankData receives null.
		if (RankMgr.Instance().GetTypeRelation((ushort)RankType.SINGLE_ORG_CURRENT) != data.ranknum)
		{
			RankMgr.Instance().UpdateTypeRelation((ushort)RankType.SINGLE_ORG_CURRENT, data.ranknum);
			if (data.ranks.Count > 0)
			{
				// One ZDRankBase is made per entry, in the server's order.
				var listNewRanks = new List<ZDRankBase>();
				for (int i = 0; i < data.ranks.Count; ++i)
				{
					var zds = new ZDRankBase();
					zds.leader = data.ranks[i].leader;
					zds.name = data.ranks[i].name;
					zds.score = data.ranks[i].score;
					zds.uIconId = data.ranks[i].icon;
					zds.uRankNum = data.ranks[i].rankno;
					zds.uZDId = data.ranks[i].zhanduiid;
					listNewRanks.Add(zds);
				}
				RankMgr.Instance().UpdateZDRankData(listNewRanks);
			}
			else {
				// An empty ranking with a new version goes through UpdateZDNewRankData with null,
				// not UpdateZDRankData.
				RankMgr.Instance().UpdateZDNewRankData(null);
			}
		}
		else {
			RankMgr.Instance().UpdateZDRankData(null);
			
		}
	}
	
	private void handle_zhandui_hfirst_rank_s2c(object msg)
	{
		var data = (zhandui_hfirst_rank_s2c.Data)msg;
		// Same version check as the current ranking, using SINGLE_ORG_HISTORY as the key.
		if (RankMgr.Instance().GetTypeRelation((ushort)RankType.SINGLE_ORG_HISTORY) != data.ranknum)
		{
			RankMgr.Instance().UpdateTypeRelation((ushort)RankType.SINGLE_ORG_HISTORY, data.ranknum);
			if (data.ranks.Count > 0)
			{
				var listNewRanks = new List<ZDHistoryRankBase>();
				for (int i = 0; i < data.ranks.Count; ++i)
				{
					var zds = new ZDHistoryRankBase();
					zds.uRankTime = data.ranks[i].ranktime;
					zds.name = data.ranks[i].name;
					zds.uIconId = data.ranks[i].icon;
					zds.uRankNum = data.ranks[i].rankno;
					zds.uZDId = data.ranks[i].zhanduiid;
					// Each entry's role names are copied into that entry's listZDMembers, one
					// ZDMembers per role.
					for (int j = 0; j < data.ranks[i].rolenames.Count; ++j)
					{
						var member = new ZDMembers();
						member.iconId = data.ranks[i].rolenames[j].icon;
						member.memberName = data.ranks[i].rolenames[j].name;
						member.roleId = data.ranks[i].rolenames[j].roleid;
						zds.listZDMembers.Add(member);
					}
					listNewRanks.Add(zds);
				}
				RankMgr.Instance().UpdateZDHistoryRankData(listNewRanks);
			}
			else {
				// An empty history list and an unchanged version both end in
				// UpdateZDHistoryRankData with null.
				RankMgr.Instance().UpdateZDHistoryRankData(null);
			}
		}
		else {
			RankMgr.Instance().UpdateZDHistoryRankData(null);
		}
	}
	
	
	//black list
	public void AddBlackList(UInt64 roleId)
	{
		// Adds a role to the black list; no handler for a black-list reply is defined in this
		// class part.
		var data = MessageSender.Add_black_role_c2s_data;
		data.roleid = roleId;
		m_netServer.Send(add_black_role_c2s.MSGID, data.ToBytes());
	}
	
	public void DelBlackList(UInt64 roleId)
	{
		// Removes a role from the black list, using the same single roleid field.
		var data = MessageSender.Del_black_role_c2s_data;
		data.roleid = roleId;
		m_netServer.Send(del_black_role_c2s.MSGID, data.ToBytes());
	}
	
	//fengchanchoujiang
	private void handle_init_luck_lottery_s2c(object msg)
	{
		var data = (init_luck_lottery_s2c.Data)msg;
		// The time window, item and per-player data go to FeastLotteryMgr in one call.
		FeastLotteryMgr.Instance().InitData(data.starttime, data.endtime, data.lotteryitem, data.pdatas);
	}
	
	public void TryLottery()
	{
		// The draw request has no fields set; its result arrives in handle_luck_lottery_s2c.
		var data = MessageSender.Luck_lottery_c2s_data;
		m_netServer.Send(luck_lottery_c2s.MSGID, data.ToBytes());
	}
	
	//chongzhi huodong
	private void handle_init_chargeact_s2c(object msg)
	{
		var data = (init_chargeact_s2c.Data)msg;
		// Sets up the charge activity with its time window, the gold charged so far, the reward
		// ids and player data.
		FeastChargeMgr.Instance().InitData(data.starttime, data.endtime, data.chargegold, data.rewardids, data.pdatas);
	}
	
	public void RequestGetChargeactReward(int rewardId)
	{
		var data = MessageSender.Chargeact_reward_c2s_data;
		data.rewardid = rewardId;
		m_netServer.Send(chargeact_reward_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_chargeact_reward_s2c(object msg)
	{
		var data = (chargeact_reward_s2c.Data)msg;
		// A nonzero result is shown as a notice and the reward is not marked as taken.
		if (data.result != 0)
		{
			NoticeMgr.Instance().Notice(data.result);
			return;
		}
		FeastChargeMgr.Instance().HaveGetReward(data.rewardid);
	}
	
	private void handle_up_charageact_s2c(object msg)
	{
		var data = (up_chargegold_s2c.Data)msg;
		// Only the new charged gold total is forwarded.
		FeastChargeMgr.Instance().ChargegoldChanged(data.chargegold);
	}
	
	//youai huodong (xiaofei)
	private void handle_init_friendly_act_s2c(object msg)
	{
		var data = (init_friendly_act_s2c.Data)msg;
		// The start and end times are cast to uint before reaching FeastCostMgr.
		FeastCostMgr.Instance().InitData((uint)data.starttime, (uint)data.endtime, data.friendly, data.rewards, data.protodata);
	}
	
	private void handle_friendly_reward_s2c(object msg)
	{
		var data = (friendly_reward_s2c.Data)msg;
		// This reply goes straight to GiftActivityPanel rather than to FeastCostMgr.
		GiftActivityPanel.Instance().SetData(data.friendly, data.rewards, data.starttime, data.endtime);
	}
	
	public void SendGiftActivityGet(uint rewardId)
	{
		var data = MessageSender.Get_friendly_reward_c2s_data;
		data.rewardid = rewardId;
		m_netServer.Send(get_friendly_reward_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_get_friendly_reward_s2c(object msg)
	{
		var data = (get_friendly_reward_s2c.Data)msg;
		// A nonzero result is cast to int and shown as a notice, and the reward stays unclaimed.
		if (data.result != 0)
		{
			NoticeMgr.Instance().Notice((int)data.result);
			return;
		}
		FeastCostMgr.Instance().HaveGetReward(data.rewardid);
		// The manager is updated first, then the panel gets a one-element list with the claimed
		// id.
		GiftActivityPanel.Instance().SetHasGet(new List<uint> { (uint)data.rewardid });
		
		var listItems = new List<ShowItem>();
		ShowItem item = new ShowItem();
		// protoid is cast to int for ShowItem; the reply holds a single item, so the popup shows
		// exactly one entry.
		item.nID = (int)data.item.protoid;
		item.nNum = data.item.num;
		listItems.Add(item);
		ShowGetitemPanel.Instance().SetReward(listItems);
	}
	
	private void handle_update_friendly_s2c(object msg)
	{
		var data = (update_friendly_s2c.Data)msg;
		FeastCostMgr.Instance().OnContributionChanged(data.friendly);
		// FeastCostMgr is always updated, but the panel is touched only while its GameObject is
		// active.
		if (GiftActivityPanel.Instance().gameObject.activeSelf)
		{
			GiftActivityPanel.Instance().SetContribution(data.friendly);
		}
	}
	
	//meiri qiandao
	private void handle_init_daysign_s2c(object msg)
	{
		var data = (init_daysign_s2c.Data)msg;
		// The sign items, today's sign entry and the sign flag are passed as received.
		DailySignMgr.Instance().InitData(data.items, data.todaysign, data.issign);
	}
	
	public void RequestSignDay(ushort day)
	{
		// The day number is sent as given; the confirmed day comes back in handle_daysign_s2c.
		var data = MessageSender.Daysign_c2s_data;
		data.daysign = day;
		m_netServer.Send(daysign_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_daysign_s2c(object msg)
	{
		var data = (daysign_s2c.Data)msg;
		DailySignMgr.Instance().HaveSign(data.daysign);
	}
	
	//xuyuanchi
	private void handle_init_wish_s2c(object msg)
	{
		var data = (init_wish_s2c.Data)msg;
		// Sets up the wish pool with the current item, the pools, the claimed flag, the selection
		// and the refresh cost.
		DailyWishMgr.Instance().InitData(data.wishitem, data.itempools, data.isget, data.selectid, data.refreshgold);
	}
	
	public void RequesetWishReward()
	{
		var data = MessageSender.Get_wish_c2s_data;
		m_netServer.Send(get_wish_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_get_wish_s2c(object msg)
	{
		var data = (get_wish_s2c.Data)msg;
		// A nonzero result shows a notice and leaves the wish reward unclaimed.
		if (data.result != 0)
		{
			NoticeMgr.Instance().Notice(data.result);
			return;
		}
		DailyWishMgr.Instance().HaveGetReward();
	}
	
	public void SelectWish(ushort selectId)
	{
		var data = MessageSender.Select_wish_c2s_data;
		// selectId is sent as given; the server's echo is what DailyWishMgr stores.
		data.selectid = selectId;
		m_netServer.Send(select_wish_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_select_wish_s2c(object msg)
	{
		var data = (select_wish_s2c.Data)msg;
		// The selection returned by the server is applied through TommrowSelectChanged.
		DailyWishMgr.Instance().TommrowSelectChanged(data.selectid);
	}
	
	public void RequestRefreshWish()
	{
		var data = MessageSender.Refresh_wishs_c2s_data;
		// The refresh request has no fields; the new pools arrive in handle_refresh_wishs_s2c.
		m_netServer.Send(refresh_wishs_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_refresh_wishs_s2c(object msg)
	{
		var data = (refresh_wishs_s2c.Data)msg;
		DailyWishMgr.Instance().SelectListChanged(data.itempools);
	}
	
	//meiri renwu
	private void handle_init_quest_s2c(object msg)
	{
		var data = (init_quest_s2c.Data)msg;
		// Finished ids, accepted quests and claimed activity reward ids start DailyMissonMgr.
		DailyMissonMgr.Instance().InitData(data.finish_ids, data.accept_quest, data.actrewardids);
	}
	
	public void RequestGetquestreward(int actRewardId)
	{
		var data = MessageSender.Get_quest_reward_c2s_data;
		data.actrewardid = actRewardId;
		m_netServer.Send(get_quest_reward_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_get_quest_reward_s2c(object msg)
	{
		var data = (get_quest_reward_s2c.Data)msg;
		// The reward id from the reply is marked as claimed; this handler reads no result field.
		DailyMissonMgr.Instance().HaveGetReward(data.actrewardid);
	}
	
	private void handle_update_quest_s2c(object msg)
	{
		var data = (update_quest_s2c.Data)msg;
		// Sends one changed quest at a time to DailyMissonMgr.
		DailyMissonMgr.Instance().MissionChanged(data.quest);
	}
	
	//qiri denglu
	private void handle_init_sevenland_s2c(object msg)
	{
		var data = (init_sevenland_s2c.Data)msg;
		// Starts SevenLandMgr with the time window, rewards and the resign money already spent.
		SevenLandMgr.Instance().InitData(data.starttime, data.endtime, data.rewards, data.resigned_money);
	}
	
	public void RequestSevenlandReward(short rewardId)
	{
		var data = MessageSender.Sevenland_reward_c2s_data;
		data.rewardid = rewardId;
		m_netServer.Send(sevenland_reward_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_sevenland_reward_s2c(object msg)
	{
		var data = (sevenland_reward_s2c.Data)msg;
		// A nonzero state shows a notice and stops there.
		if (data.state != 0)
		{
			NoticeMgr.Instance().Notice(data.state);
			return;
		}
		SevenLandMgr.Instance().HaveGetReward(data.rewardid);
	}
	
	public void RequestResignSevenland(short rewardId)
	{
		var data = MessageSender.Sevenland_resign_c2s_data;
		data.rewardid = rewardId;
		m_netServer.Send(sevenland_resign_c2s.MSGID, data.ToBytes());
	}
	
	private void handle_sevenland_resign_s2c(object msg)
	{
		var data = (sevenland_resign_s2c.Data)msg;
		// Success here is result 1, not 0 as in the other replies; any other value is shown as a
		// notice.
		if (data.result != 1)
		{
			NoticeMgr.Instance().Notice(data.result);
			return;
		}
		// The returned resign money is stored before the reward is marked, so SevenLandMgr already
		// holds the new amount when HaveGetReward runs.
		SevenLandMgr.Instance().ResignMoney = data.resigned_money;
		SevenLandMgr.Instance().HaveGetReward(data.rewardid);
	}
	
	//huode daoju
	private void handle_items_reward_s2c(object msg)
	{
		var data = (items_rewards_s2c.Data)msg;
		var listItems = new List<ShowItem>();
		// Builds one ShowItem per reward item with protoid cast to int; an empty list still calls
		// SetReward with an empty list.
		for (int i = 0; i < data.items.Count; ++i)
		{
			ShowItem item = new ShowItem();
			item.nID = (int)data.items[i].protoid;
			item.nNum = data.items[i].num;
			listItems.Add(item);
		}
		ShowGetitemPanel.Instance().SetReward(listItems);
	}
}
