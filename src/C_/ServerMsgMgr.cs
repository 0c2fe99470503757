/*
 * Handles a set of client-server message exchanges for the game client. Public request methods
 * fill a MessageSender data object, set its fields and send its bytes through m_netServer under
 * that message's MSGID. The matching handle_*_s2c methods cast the incoming object to the reply's
 * Data type, copy server lists into client types such as ShowItem, MailInfo, RelationInfo and the
 * rank entry classes, and pass them to singleton managers and panels. Several pairs depend on each
 * other: a rank request's type and order come back to RankMgr before the entries, grade changes
 * are handed to the settlement manager that the leave-room reply later advances, and the
 * month-card reward reply reads m_listMonthCard after the init and charge messages have filled it.
 */
using UnityEngine;
using System.Collections.Generic ;
using System ;

public partial class ServerMsgMgr 
{
	/// <summary>
	/// Handles the server's confirmation of a charge order. If the request timeout timer id is
	/// non-zero, the timer is removed and the id reset to 0, so the same id is not removed a second
	/// time. The purchase is then reported to ThirdInterFace, the wait panel is hidden, and the
	/// gold gained is shown as a single reward item.
	/// </summary>
	void handle_ischargeok_s2c( object msg)
	{
		// 删除请求订单结果超时定时器
		if (m_nIsChargeOkTimer != 0)
		{
			Timer.Instance().RemoveTimer(m_nIsChargeOkTimer);
			m_nIsChargeOkTimer = 0;
		}

		// The SDK call gets gold plus gift_gold cast to ushort, and the reward item below carries
		// the same sum. For example, gold 60 and gift_gold 6 give 66 in both places.
		msg_class.ischarge_ok_s2c.Data data = (msg_class.ischarge_ok_s2c.Data)msg;
		// SDK 购买信息

		ThirdInterFace.Instance().SetChargeSuccess(data.orderid, data.money, (ushort)(data.gold + data.gift_gold), AccountInfoMgr.Instance().PaymentType);
		List<ShowItem>  listitems = new List<ShowItem>();
		ShowItem item = new ShowItem();
		item.nID = (int)eBagItemType.eBagItemType_Gold;
		item.nNum = data.gift_gold + data.gold;
		listitems.Add(item);
		QueryWaitPanel.Instance().SetEnable(false);
		ShowGetitemPanel.Instance().SetReward(listitems);
	}

	/// <summary>
	/// The heartbeat is stopped before the logout message is sent, so no further heartbeat follows
	/// the logout request.
	/// </summary>
	public void RequestLogOut()
	{
		StopHeartBeat();
		msg_class.role_logout_c2s.Data data = MessageSender.Role_logout_c2s_data;
		m_netServer.Send(msg_class.role_logout_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// The logout reply calls DisConnectActive with 4, then clears local account state through
	/// AccountInfoMgr.LogOut, and only then switches the game to the login state.
	/// </summary>
	void handle_role_logout_s2c( object msg)
	{
		DisConnectActive(4);
		AccountInfoMgr.Instance().LogOut();
		GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
	}


	/// <summary>
	/// Sends the old and new passwords exactly as given. The outcome arrives in
	/// handle_change_passwd_s2c, which passes the result code and the server's newpasswd to
	/// AccountInfoMgr.ChangePwdResult.
	/// </summary>
	public   void RequsetModifyPwd(string strOld, string strNew)
	{
		msg_class.change_passwd_c2s.Data data = MessageSender.Change_passwd_c2s_data;
		data.oldpasswd = strOld;
		data.newpasswd = strNew;
		m_netServer.Send(msg_class.change_passwd_c2s.MSGID, data.ToBytes());
	}

	void handle_change_passwd_s2c( object msg)
	{
		msg_class.change_passwd_s2c.Data data = (msg_class.change_passwd_s2c.Data)msg;
		AccountInfoMgr.Instance().ChangePwdResult(data.result, data.newpasswd);
	}

	/// <summary>
	/// The client switches to the hall state before it sends the leave-room message, so it does not
	/// wait for the reply. The reply is used only to drive the settlement sequence in
	/// handle_out_room_s2c.
	/// </summary>
	public void RequestOutRoom()
	{
		GameStateMgr.Instance().ChangeGameState( eGameState.eGameState_Hall );
		msg_class.out_room_c2s.Data data = MessageSender.Out_room_c2s_data;
		m_netServer.Send(msg_class.out_room_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Does not advance the settlement at once. It registers a Timer callback, with 1f as its first
	/// argument, that calls ProceduresSettlementMgr.GoNext. The reply's contents are not read.
	/// </summary>
	void handle_out_room_s2c( object msg)
	{
		Timer.Instance().AddTimer(1f, false, () => 
		{
			ProceduresSettlementMgr.Instance().GoNext();
		}, eTimerType.eTimerType_Normal);
	}

	/// <summary>
	/// Copies the four grade fields into a GradeChangeData and hands it to
	/// ProceduresSettlementMgr.AddGradeData; the field names crugrade and oritstar are kept as the
	/// message spells them.
	/// </summary>
	void handle_change_grade_s2c( object msg)
	{
		msg_class.change_grade_s2c.Data data = (msg_class.change_grade_s2c.Data)msg;
		GradeChangeData gradedata = new GradeChangeData();
		gradedata.crugrade =data.crugrade;
		gradedata.curstar=data.curstar ;
		gradedata.origrade=data.origrade;
		gradedata.oritstar=data.oritstar ;
		ProceduresSettlementMgr.Instance().AddGradeData(gradedata);
	}

	void handle_server_notice_s2c(object msg)
	{
	}

	void handle_broadcast_chat_s2c(object msg)
	{
		msg_class.broadcast_chat_s2c.Data data = (msg_class.broadcast_chat_s2c.Data)msg;
		// Stays empty if no entry carries the account-name key. If several entries carry it, the
		// last one wins.
		string sss = string.Empty;
		foreach (msg_class.kv item in data.datas)
		{
			switch (item.key)
			{
				case (short)ePlayerAttr.eRoleAttr_AccountName:
					sss = item._value_string;
					break;
				default:
					break;
			}
		}
		// Type 0 with chatid 0 goes to NoticeMgr.BroadcastString along with data.num. Type 0 with
		// any other chatid shows nothing. Any non-zero type puts the text on NoticePanel.
		if (data.type == 0)
		{
			if (data.chatid == 0)
			{
				NoticeMgr.Instance().BroadcastString(sss, data.num);
			}
		}
		else
		{
			NoticePanel.Instance().SetNotice(sss);
		}
	}

	/// <summary>
	/// Marks a room player offline. An id that RoomPlayerMgr does not return a player for is
	/// ignored.
	/// </summary>
	void handle_client_offline_s2c(object msg)
	{
		msg_class.client_offline_s2c.Data data = (msg_class.client_offline_s2c.Data)msg;
		RoomPlayer pPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(data.playerid);
		if (pPlayer != null)
		{
			pPlayer.OnLine = false;
		}
	}

	/// <summary>
	/// Online counterpart of handle_client_offline_s2c, with the same handling of unknown ids.
	/// </summary>
	void handle_client_online_s2c(object msg)
	{
		msg_class.client_online_s2c.Data data = (msg_class.client_online_s2c.Data)msg;
		RoomPlayer pPlayer = RoomPlayerMgr.Instance().GetRoomPlayer(data.playerid);
		if (pPlayer != null)
		{
			pPlayer.OnLine = true;
		}
	}

	/// <summary>
	/// Converts each server mail into a MailInfo. The flag is cast to eMailState, and each attached
	/// item becomes a ShowItem with protoid as nID. createtime and lefttime are cast to ulong for
	/// the fields named in seconds. The finished list goes to MailMgr.SetMails.
	/// </summary>
	void handle_init_mail_s2c(object msg)
	{
		msg_class.init_mail_s2c.Data data = (msg_class.init_mail_s2c.Data)msg;
		List<MailInfo> listmails = new List<MailInfo>();
		for (int i = 0; i < data.maillist.Count; ++i)
		{
			MailInfo pMail = new MailInfo();
			pMail.m_nMainID = data.maillist[i].mailid;
			pMail.m_eMailState = (eMailState)data.maillist[i].flag;
			pMail.m_strMailTitle = data.maillist[i].title;
			pMail.m_strMailMainInfo = data.maillist[i].content;
			for (int j = 0; j < data.maillist[i].itemlist.Count; ++j)
			{
				ShowItem pItem = new ShowItem();
				pItem.nID = (int)data.maillist[i].itemlist[j].protoid;
				pItem.nNum = data.maillist[i].itemlist[j].num;
				pMail.m_listItems.Add(pItem);
			}
			pMail.m_uCreateTimeInSec = (ulong)data.maillist[i].createtime;
			pMail.m_uDelTimeInSec = (ulong)data.maillist[i].lefttime;
			listmails.Add(pMail);
		}
		MailMgr.Instance().SetMails(listmails);
	}

	/// <summary>
	/// Builds the same MailInfo list as handle_init_mail_s2c, field for field. The only difference
	/// is that the result goes to MailMgr.AddMails instead of SetMails.
	/// </summary>
	void handle_sync_mail_s2c(object msg)
	{
		msg_class.sync_mail_s2c.Data data = (msg_class.sync_mail_s2c.Data)msg;
		List<MailInfo> listmails = new List<MailInfo>();
		for (int i = 0; i < data.maillist.Count; ++i)
		{
			MailInfo pMail = new MailInfo();
			pMail.m_nMainID = data.maillist[i].mailid;
			pMail.m_eMailState = (eMailState)data.maillist[i].flag;
			pMail.m_strMailTitle = data.maillist[i].title;
			pMail.m_strMailMainInfo = data.maillist[i].content;
			for (int j = 0; j < data.maillist[i].itemlist.Count; ++j)
			{
				ShowItem pItem = new ShowItem();
				pItem.nID = (int)data.maillist[i].itemlist[j].protoid;
				pItem.nNum = data.maillist[i].itemlist[j].num;
				pMail.m_listItems.Add(pItem);
			}
			pMail.m_uCreateTimeInSec = (ulong)data.maillist[i].createtime;
			pMail.m_uDelTimeInSec = (ulong)data.maillist[i].lefttime;
			listmails.Add(pMail);
		}
		MailMgr.Instance().AddMails(listmails);
	}

	/// <summary>
	/// Builds one operation entry per mail id, and every entry gets the same cType, so one call
	/// applies a single kind of operation to the whole batch.
	/// </summary>
	public void OperateMailList(List<ulong> listID, byte cType)
	{
		msg_class.op_mail_c2s.Data data = MessageSender.Op_mail_c2s_data;
		// The op list is cleared first so the request holds exactly the ids passed here, whatever
		// the data object already contained. An empty listID sends an empty list.
		data.mailoplist.Clear();
		for (int i = 0; i < listID.Count; ++i)
		{
			msg_class.mailopdata pOpData = new msg_class.mailopdata();
			pOpData.mailid = listID[i];
			pOpData.optype = cType;
			data.mailoplist.Add(pOpData);
		}
		m_netServer.Send(msg_class.op_mail_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// For each mail in the reply, rewards are collected only when its flag equals GetReward. Every
	/// mail's state is written to MailMgr whatever its flag. Diamond and StarStick rewards are also
	/// reported to ThirdInterFace with the mail source tag.
	/// </summary>
	void handle_op_mail_s2c(object msg)
	{
		msg_class.op_mail_s2c.Data data = (msg_class.op_mail_s2c.Data)msg;
		
		List<ShowItem> pListShowItem = new List<ShowItem>();
		for (int i = 0; i < data.maillist.Count; i++)
		{
			if (data.maillist[i].flag == (byte)eMailState.eMailState_GetReward)
			{
				foreach (msg_class.itemdata item in data.maillist[i].rewards)
				{
					ShowItem pItem = new ShowItem();
					pItem.nID = (int)item.protoid;
					pItem.nNum = item.num;
					pListShowItem.Add(pItem);

					if (pItem.nID == (int)eBagItemType.eBagItemType_Diamond)
					{
						ThirdInterFace.Instance().Reward(pItem.nID.ToString(), "钻石", pItem.nNum.ToString(), "邮件");
					}
					else if (pItem.nID == (int)eBagItemType.eBagItemType_StarStick)
					{
						ThirdInterFace.Instance().Reward(pItem.nID.ToString(), "星星棒", pItem.nNum.ToString(), "邮件");
					}
				}
			}
			MailMgr.Instance().SetMailState(data.maillist[i].mailid, (eMailState)data.maillist[i].flag);
		}
		// The reward panel opens only if at least one item was collected. MailInfoChange runs once
		// after the loop rather than once per mail.
		if (pListShowItem.Count > 0)
		{
			ShowGetitemPanel.Instance().SetReward(pListShowItem);
		}
		MailMgr.Instance().MailInfoChange();
	}

	/// <summary>
	/// A non-zero errno changes nothing here. On errno 0 every reward becomes a ShowItem, and the
	/// panel is shown even when the list is empty.
	/// </summary>
	void handle_use_cdkey_s2c(object msg)
	{
		msg_class.use_cdkey_s2c.Data data = (msg_class.use_cdkey_s2c.Data)msg;
		if (data.errno != 0)
		{

		}
		else
		{
			List<ShowItem> listItems = new List<ShowItem>();
			foreach (msg_class.itemdata item in data.rewards)
			{
				ShowItem pItem = new ShowItem();
				pItem.nID = (int)item.protoid;
				pItem.nNum = item.num;
				listItems.Add(pItem);
			}
			ShowGetitemPanel.Instance().SetReward(listItems);
		}

	}

	/// <summary>
	/// Sends the code string unchanged. The reply is handled by handle_use_cdkey_s2c.
	/// </summary>
	public void UseCDKEY(string strCode)
	{
		msg_class.use_cdkey_c2s.Data data = MessageSender.Use_cdkey_c2s_data;
		data.code = strCode;
		m_netServer.Send(msg_class.use_cdkey_c2s.MSGID, data.ToBytes());
	}

	public void RequestUseCdkResult()
	{
		msg_class.request_cdkey_c2s.Data data = MessageSender.Request_cdkey_c2s_data;
		m_netServer.Send(msg_class.request_cdkey_c2s.MSGID, data.ToBytes());
	}

    public void RequestFirstChargeReward()
    {
        msg_class.firstcharge_reward_c2s.Data data = MessageSender.Firstcharge_reward_c2s_data;
        m_netServer.Send(msg_class.firstcharge_reward_c2s.MSGID, data.ToBytes()); 

    }

    /// <summary>
    /// Every first-charge reward is shown. Only Diamond and StarStick items are also reported to
    /// ThirdInterFace, with the first-charge source tag; other item ids are shown but not reported.
    /// </summary>
    void handle_firstcharge_reward_s2c( object msg)
    {
        msg_class.firstcharge_reward_s2c.Data data = (msg_class.firstcharge_reward_s2c.Data)msg;

		List<ShowItem> listItems = new List<ShowItem>();
        foreach (msg_class.itemdata item in data.rewards)
        {
            ShowItem pItem = new ShowItem();
            pItem.nID = (int)item.protoid;
            pItem.nNum = item.num;
            listItems.Add(pItem);

			if (pItem.nID == (int)eBagItemType.eBagItemType_Diamond)
			{
				ThirdInterFace.Instance().Reward(pItem.nID.ToString(), "钻石", pItem.nNum.ToString(), "首充");
			}
			else if (pItem.nID == (int)eBagItemType.eBagItemType_StarStick)
			{
				ThirdInterFace.Instance().Reward(pItem.nID.ToString(), "星星棒", pItem.nNum.ToString(), "首充");
			}
        }
        ShowGetitemPanel.Instance().SetReward(listItems);
    }

	/// <summary>
	/// The account argument is stored in the message's phone field, next to the new password and
	/// the SMS code.
	/// </summary>
	public void RequestResetPwd(string strAccount, string strPwd, string smsCode)
	{
		msg_class.reset_passwd_c2s.Data data = MessageSender.Reset_passwd_c2s_data;
		data.passwd = strPwd;
		data.phone = strAccount;
		data.smscode = smsCode;
		m_netServer.Send(msg_class.reset_passwd_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// The reset reply's error is cast to short and passed to AccountInfoMgr.RegistResult, the same
	/// entry point used for registration results.
	/// </summary>
	void handle_reset_passwd_s2c(object msg)
	{
		msg_class.reset_passwd_s2c.Data data = (msg_class.reset_passwd_s2c.Data)msg;
		AccountInfoMgr.Instance().RegistResult((short)data.error);
	}


	/// <summary>
	/// uType becomes ranktype and uOrder becomes ranknum. The rank handlers receive this pair back
	/// and pass it to RankMgr.UpdateTypeRelation before the entries.
	/// </summary>
	public void RequestRankData(ushort uType,uint uOrder)
	{
		msg_class.get_rank_c2s.Data data = MessageSender.Get_rank_c2s_data;
		data.ranktype = uType;
		data.ranknum = uOrder;
		m_netServer.Send(msg_class.get_rank_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Records the type and order pair first, then the grade entries.
	/// </summary>
	void handle_rank_grade_s2c(object msg)
	{
		msg_class.rank_grade_s2c.Data data = (msg_class.rank_grade_s2c.Data)msg;

		RankMgr.Instance().UpdateTypeRelation(data.ranktype,data.ranknum);

		if(data.rankdatas.Count > 0)
		{
			List<RankGrade> listrank = new List<RankGrade>();
			// Reads the rank entries from last to first, so the client list is the reverse of
			// server order: entries A, B, C arrive in RankMgr as C, B, A.
			for (int i = data.rankdatas.Count - 1; i >= 0; --i)
			{
				RankGrade grade = new RankGrade();
				grade.strName = data.rankdatas[i].rolename;
				grade.uGrade = data.rankdatas[i].grade;
				grade.uIconID = data.rankdatas[i].icon;
				grade.uRankNo = data.rankdatas[i].rankno;
				grade.uRoleID = data.rankdatas[i].roleid;
				grade.uStar = data.rankdatas[i].star;
				listrank.Add(grade);
			}
			RankMgr.Instance().UpdateGradeData(data.ranktype,listrank);
		}
		else
		{
			// An empty server list is passed to UpdateGradeData as null, not as an empty list.
			RankMgr.Instance().UpdateGradeData(data.ranktype,null);
		}
	}

	/// <summary>
	/// Same shape as handle_rank_grade_s2c: a reversed copy, and null for an empty list. The
	/// server's num becomes uTotalnum and addnum becomes uAddnum.
	/// </summary>
	void handle_rank_eatnum_s2c(object msg)
	{
		msg_class.rank_eatnum_s2c.Data data = (msg_class.rank_eatnum_s2c.Data)msg;

		RankMgr.Instance().UpdateTypeRelation(data.ranktype,data.ranknum);
		if(data.rankdatas.Count > 0)
		{
			List<RankEat> listrank = new List<RankEat>();
			for (int i = data.rankdatas.Count - 1; i >= 0; --i)
			{
				RankEat eat = new RankEat();
				eat.strName = data.rankdatas[i].rolename;
				eat.uIconID = data.rankdatas[i].icon;
				eat.uRankNo = data.rankdatas[i].rankno;
				eat.uRoleID = data.rankdatas[i].roleid;
				eat.uAddnum = data.rankdatas[i].addnum;
				eat.uTotalnum = data.rankdatas[i].num;
				listrank.Add(eat);
			}
			RankMgr.Instance().UpdateEatData(data.ranktype,listrank);
		}
		else
		{
			RankMgr.Instance().UpdateEatData(data.ranktype,null);
		}
	}

	/// <summary>
	/// Same pattern again. The server's beautiful score goes into uFaceScroe, and an empty list
	/// reaches UpdateFaceData as null.
	/// </summary>
	void handle_rank_face_beautiful_s2c(object msg)
	{
		msg_class.rank_face_beautiful_s2c.Data data = (msg_class.rank_face_beautiful_s2c.Data)msg;

		RankMgr.Instance().UpdateTypeRelation(data.ranktype,data.ranknum);
		if(data.rankdatas.Count > 0)
		{
			List<RankFace> listrank = new List<RankFace>();
			for (int i = data.rankdatas.Count - 1; i >= 0; --i)
			{
				RankFace face = new RankFace();
				face.strName = data.rankdatas[i].rolename;
				face.uIconID = data.rankdatas[i].icon;
				face.uRankNo = data.rankdatas[i].rankno;
				face.uRoleID = data.rankdatas[i].roleid;
				face.uFaceScroe = data.rankdatas[i].beautiful;
				listrank.Add(face);
			}
			RankMgr.Instance().UpdateFaceData(data.ranktype,listrank);
		}
		else
		{
			RankMgr.Instance().UpdateFaceData(data.ranktype,null);
		}
	}


	/// <summary>
	/// Asks for one role's profile. The reply is handled by handle_view_role_s2c.
	/// </summary>
	public void RequestViewRole(ulong uPlayerID)
	{
		msg_class.view_role_c2s.Data data = MessageSender.View_role_c2s_data;
		data.roleid = uPlayerID;
		m_netServer.Send(msg_class.view_role_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// When the id is the local player's, only AccountInfoPanel is opened, and the method returns
	/// before RankPersonInfoMgr is touched. Otherwise the profile attributes, game stats, match log
	/// and grade records are all stored before the rank info panel opens.
	/// </summary>
	void handle_view_role_s2c(object msg)
	{
		msg_class.view_role_s2c.Data data = (msg_class.view_role_s2c.Data)msg;

		if(data.roleid == AccountInfoMgr.Instance().PlayerID)
		{
            AccountInfoPanel.Instance().SetEnable(true);
            return;
        }

		// PlayerID is set before the attribute loop so that the default branch's error log can
		// include it.
		RankPersonInfoMgr.Instance().PlayerID = data.roleid;
		// Each key reads the value member that matches its type. The platform id, nation, relief
		// times and money-war lives keys are accepted and ignored. An unknown key is logged and
		// skipped, and the loop continues with the remaining entries.
		foreach (msg_class.kv item in data.attrs) 
		{
			switch (item.key)
			{
				case (short)ePlayerAttr.eRoleAttr_AccountName:
					RankPersonInfoMgr.Instance().AccountID = item._value_string;
					break;
				case (short)ePlayerAttr.eRoleAttr_RoleName:
					RankPersonInfoMgr.Instance().Name = item._value_string;
					break;
				case (short)ePlayerAttr.eRoleAttr_PlatformId:
					break;
				case (short)ePlayerAttr.eRoleAttr_FirstState:
					RankPersonInfoMgr.Instance().m_attr.sFirstChargeState = item._value_sbyte;
					break;
				case (short)ePlayerAttr.eRoleAttr_Exp:
					RankPersonInfoMgr.Instance().m_attr.nExp = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_Money:
					RankPersonInfoMgr.Instance().Money = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_GoldCoin:
					RankPersonInfoMgr.Instance().Gold = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_Diamond:
					RankPersonInfoMgr.Instance().Token = item._value_int;
					break;
				case (short)ePlayerAttr.eROleAttr_CurRenameCost:
					RankPersonInfoMgr.Instance().m_attr.nCurModifyCost = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_HeadIconID:
					RankPersonInfoMgr.Instance().m_attr.sHeadIconID = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_Level:
					RankPersonInfoMgr.Instance().m_attr.sLevel = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_Nation:
					break;
				case (short)ePlayerAttr.eRoleAttr_Sex:
					RankPersonInfoMgr.Instance().m_attr.sSex = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_VipFlag:
					RankPersonInfoMgr.Instance().m_attr.bVIP = item._value_bool;
					break;
				case (short)ePlayerAttr.eRoleAttr_Age:
					RankPersonInfoMgr.Instance().m_attr.sAge= item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_Area:
					RankPersonInfoMgr.Instance().m_attr.strArea = item._value_string;
					break;
				case (short)ePlayerAttr.eRoleAttr_Signature:
					RankPersonInfoMgr.Instance().m_attr.strSignature = item._value_string;
					break;
				case (short)ePlayerAttr.eRoleAttr_StarNum:
					RankPersonInfoMgr.Instance().m_attr.sStar= item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_PringCode:
					RankPersonInfoMgr.Instance().m_attr.sGrade = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_BoxHouseLevel:
					RankPersonInfoMgr.Instance().m_attr.sBoxHouseLevel = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_BoxHouseExp:
					RankPersonInfoMgr.Instance().m_attr.sBoxHouseExp = item._value_short;
					break;
				case (short)ePlayerAttr.eRoleAttr_CareNum:
					RankPersonInfoMgr.Instance().m_attr.nAttention = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_FansNum:
					RankPersonInfoMgr.Instance().m_attr.nFans = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_FaceScore:
					RankPersonInfoMgr.Instance().m_attr.nFaceScore = item._value_int;
					break;
				case (short)ePlayerAttr.eRoleAttr_ReliefTimes:
					break;
				case (short)ePlayerAttr.eRoleAttr_MoneyWarLifes:
					break;
				case (short)ePlayerAttr.eRoleAttr_ZDId:
					RankPersonInfoMgr.Instance().m_attr.lZDId = item._value_long;
					break;
				case (short)ePlayerAttr.eRoleAttr_ZDName:
					RankPersonInfoMgr.Instance().m_attr.sZDName = item._value_string;
					break;
				default:
					Debugger.LogError("Get error key when get rank player attr with key is " + item.key + "PlayerID is" + RankPersonInfoMgr.Instance().PlayerID);
					break;
			}
		}
		// Each of the three lists that follow is built new and assigned whole, so data from a
		// previously viewed player is replaced rather than merged.
		List<GameInfoData> listInfo = new List<GameInfoData>();
		for (int i = 0; i < data.gamedatas.Count; ++i)
		{
			GameInfoData pGameInfo = new GameInfoData();
			pGameInfo.uType = data.gamedatas[i].type;
			pGameInfo.uTimes = data.gamedatas[i].gamenum;
			pGameInfo.uMVP = data.gamedatas[i].mvp;
			pGameInfo.uEatNum = data.gamedatas[i].eatnum;
			pGameInfo.uEatRole = data.gamedatas[i].eatrole;
			pGameInfo.uMaxWeight = data.gamedatas[i].maxweight;
			listInfo.Add(pGameInfo);
		}
		RankPersonInfoMgr.Instance().ListGameInfo = listInfo;

		// Each match result is copied field by field. Note that rolename goes into strAccount and
		// gamename into strName.
		List<LogResult> listGameLog = new List<LogResult>();
		for (int i = 0; i < data.results.Count; ++i)
		{
			LogResult pGameLog = new LogResult();
			pGameLog.strGameID = data.results[i].gameid;
			pGameLog.strAccount = data.results[i].rolename;
			pGameLog.strArea = data.results[i].area;
			pGameLog.strName = data.results[i].gamename;
			pGameLog.uIcon = data.results[i].icon;
			pGameLog.uMoney = data.results[i].money;
			pGameLog.uRank = data.results[i].rank;
			pGameLog.uWeight = data.results[i].weight;
			pGameLog.uGametime = data.results[i].gametime;
			pGameLog.uType = data.results[i].type;
			pGameLog.uEat = data.results[i].eatnum;
			pGameLog.uEatPlayer = data.results[i].eatplaynum;
			pGameLog.uPlayerID = data.results[i].playerid;
			listGameLog.Add(pGameLog);
		}
		RankPersonInfoMgr.Instance().ListGameLog = listGameLog;

		// Copies the match id, grade id and star count for each of the player's grade records.
		List<HornoData> listHornoInfo = new List<HornoData>();
		for (int i = 0; i < data.gradescore.Count; i++)
		{
			HornoData pHorno = new HornoData();
			pHorno.uMatchID = data.gradescore[i].matchid;
			pHorno.uGradeID = data.gradescore[i].gradeid;
			pHorno.uStar = data.gradescore[i].starnum;
			listHornoInfo.Add(pHorno);
		}
		RankPersonInfoMgr.Instance().ListGameHorno = listHornoInfo;

		// The panel is enabled and refreshed only after all three lists are assigned, so Refresh
		// works on the new player's data. attention_state then sets the follow state.
		RankInfoPanel.Instance().SetEnable(true);
		RankInfoPanel.Instance().Refresh();

		RankPersonPanel.Instance().SetCareState(data.attention_state);
	}

	/// <summary>
	/// Clears JoinRoomKey and reports the room type to ThirdInterFace as a finished level. The end
	/// panel gets its data before the switch to the End state.
	/// </summary>
	void handle_over_athletics_s2c(object msg)
	{
		msg_class.over_athletics_s2c.Data data = (msg_class.over_athletics_s2c.Data)msg;
		AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
		ThirdInterFace.Instance().FinishLevel(AccountInfoMgr.Instance().RoomType.ToString());
		List<ShowItem> listshowitem = new List<ShowItem>();
		// Money and gold are added only when greater than 0, while every item entry is added.
		// Example: money 0, gold 50 and one item give two entries, gold first.
		if (data.money > 0)
		{
			ShowItem pItem = new ShowItem();
			pItem.nID = (int)eBagItemType.eBagItemType_Money;
			pItem.nNum = (int)data.money ;
			listshowitem.Add(pItem);
		}

		if (data.gold > 0)
		{
			ShowItem pItem = new ShowItem();
			pItem.nID = (int)eBagItemType.eBagItemType_Gold;
			pItem.nNum = (int)data.gold ;
			listshowitem.Add(pItem);
		}

		for (int i = 0; i < data.items.Count ; ++i)
		{
			ShowItem pItem = new ShowItem();
			pItem.nID = (int)data.items[i].protoid;
			pItem.nNum = data.items[i].num;
			listshowitem.Add(pItem);
		}

		FireEndPanel.Instance().SetData(data.lifetime, data.lifes, listshowitem);
		GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_End);
	}

	/// <summary>
	/// Requests the money-war schedule. The reply is handled by handle_moneywar_time_s2c.
	/// </summary>
	public void MoneyWarTime()
	{
		msg_class.moneywar_time_c2s.Data data = MessageSender.Moneywar_time_c2s_data;
		m_netServer.Send(msg_class.moneywar_time_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Appends each time window to FireHallMgr through AddData. This handler does not clear earlier
	/// entries.
	/// </summary>
	void handle_moneywar_time_s2c(object msg)
	{
		msg_class.moneywar_time_s2c.Data data = (msg_class.moneywar_time_s2c.Data)msg;
		for(int i = 0;i < data.times.Count ;++i)
		{
			FireActivety fireactivity = new FireActivety();
			fireactivity.uID = data.times[i].athleticsid ;
			fireactivity.uStartTime = data.times[i].starttime;
			fireactivity.uEndTime = data.times[i].endtime;
			fireactivity.uModel = data.times[i].roomtype;
			FireHallMgr.Instance().AddData(fireactivity);
		}
	}

	/// <summary>
	/// Asks to follow a player. The reply is handled by handle_attention_s2c.
	/// </summary>
	public void AttentionPlayer(ulong uPlayerID)
	{
		msg_class.attention_c2s.Data data = MessageSender.Attention_c2s_data;
		data.roleid = uPlayerID;
		m_netServer.Send(msg_class.attention_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Only eFollowState_SUCCESS changes anything: the person panel's care state becomes 1. Any
	/// other result leaves the panel as it was.
	/// </summary>
	void handle_attention_s2c(object msg)
	{
		msg_class.attention_s2c.Data data = (msg_class.attention_s2c.Data)msg;

		if(data.result == (byte)eFollow_State.eFollowState_SUCCESS)
		{
			RankPersonPanel.Instance().SetCareState(1);
		}
		else
		{
		}
	}

	/// <summary>
	/// Asks to stop following a player. The reply is handled by handle_delattention_s2c.
	/// </summary>
	public void DelAttentionPlayer(ulong uPlayerID)
	{
		msg_class.del_attention_c2s.Data data = MessageSender.Del_attention_c2s_data;
		data.delroleid = uPlayerID;
		m_netServer.Send(msg_class.del_attention_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// On success the role is removed from RelationshipMgr and the care state set to 0. On failure
	/// neither changes.
	/// </summary>
	void handle_delattention_s2c(object msg)
	{
		msg_class.del_attention_s2c.Data data = (msg_class.del_attention_s2c.Data)msg;

		if(data.result == (byte)eFollow_State.eFollowState_SUCCESS)
		{
			RelationshipMgr.Instance().DelAttention(data.delroleid);
			RankPersonPanel.Instance().SetCareState(0);
		}
		else
		{
		}
	}

	/// <summary>
	/// The three arguments map to startid, listnum and updatestate. The reply echoes startid and
	/// listnum, which are passed on to SetRelations.
	/// </summary>
	public void RequestAttentionList(UInt32 uStartPlayerID,UInt32 uNum,UInt16 uForceUpdate)
	{
		msg_class.attention_list_c2s.Data data = MessageSender.Attention_list_c2s_data;
		data.startid = uStartPlayerID;
		data.listnum = uNum;
		data.updatestate = uForceUpdate;
		m_netServer.Send(msg_class.attention_list_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Follow entries carry game status and a last-activity value built by
	/// GameDefine.EncodePlayerState from eventid and eventdatas. They are stored as
	/// RelationType_Follow together with the reply's startid and listnum.
	/// </summary>
	void handle_attention_list_s2c(object msg)
	{
		msg_class.attention_list_s2c.Data data = (msg_class.attention_list_s2c.Data)msg;

		List<RelationInfo> listinfos = new List<RelationInfo>();
		for (int i = 0 ;i < data.datas.Count; ++i)
		{
			RelationInfo info = new RelationInfo();
			info.m_lRoleID = data.datas[i].roleid;
			info.m_uIconID = data.datas[i].icon;
			info.m_bSex = data.datas[i].sex;
			info.m_strRelationName = data.datas[i].name;
			info.m_uGrade = data.datas[i].grade;
			info.m_uStar = data.datas[i].star;
			info.m_gameState = data.datas[i].status;
			info.m_lastDynamic = GameDefine.EncodePlayerState(data.datas[i].eventid, data.datas[i].eventdatas);
            info.m_isBoth = data.datas[i].isboth;
            info.m_channelId = data.datas[i].channel;
			listinfos.Add(info);
		}
		RelationshipMgr.Instance().SetRelations(RelationType.RelationType_Follow, listinfos, data.startid, data.listnum);
	}

	/// <summary>
	/// Pushed follow updates carry the same fields as the follow list. They go to UpdateRelations,
	/// which takes no start or count.
	/// </summary>
	void handle_update_attention_s2c(object msg)
	{
		msg_class.update_attention_s2c.Data data = (msg_class.update_attention_s2c.Data)msg;

		List<RelationInfo> listinfos = new List<RelationInfo>();
		for (int i = 0 ;i < data.attentions.Count; ++i)
		{
			RelationInfo info = new RelationInfo();
			info.m_lRoleID = data.attentions[i].roleid;
			info.m_uIconID = data.attentions[i].icon;
			info.m_bSex = data.attentions[i].sex;
			info.m_strRelationName = data.attentions[i].name;
			info.m_uGrade = data.attentions[i].grade;
			info.m_uStar = data.attentions[i].star;
			info.m_gameState = data.attentions[i].status;
            info.m_lastDynamic = GameDefine.EncodePlayerState(data.attentions[i].eventid, data.attentions[i].eventdatas);
            info.m_isBoth = data.attentions[i].isboth;
            info.m_channelId = data.attentions[i].channel;
			listinfos.Add(info);
		}
		RelationshipMgr.Instance().UpdateRelations(RelationType.RelationType_Follow, listinfos);
	}

	/// <summary>
	/// Same parameters as RequestAttentionList, for the fans list.
	/// </summary>
	public void RequestFansList(UInt32 uStartPlayerID,UInt32 uNum,UInt16 uForcesUpdate)
	{
		msg_class.fans_list_c2s.Data data = MessageSender.Fans_list_c2s_data;
		data.startid = uStartPlayerID;
		data.listnum = uNum;
		data.updatestate = uForcesUpdate;
		m_netServer.Send(msg_class.fans_list_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Fan entries carry distance, fan count and attention count instead of game status and
	/// activity. They are stored under RelationType_Focused.
	/// </summary>
	void handle_update_fans_s2c(object msg)
	{
		msg_class.update_fans_s2c.Data data = (msg_class.update_fans_s2c.Data)msg;
		List<RelationInfo> listinfos = new List<RelationInfo>();
		for (int i = 0 ;i < data.fans.Count; ++i)
		{
			RelationInfo info = new RelationInfo();
			info.m_lRoleID = data.fans[i].roleid;
			info.m_uIconID = data.fans[i].icon;
			info.m_bSex = data.fans[i].sex;
			info.m_strRelationName = data.fans[i].name;
			info.m_uGrade = data.fans[i].grade;
			info.m_uStar = data.fans[i].star;
			info.m_uDistance = data.fans[i].distance;
			info.m_uFansNum = data.fans[i].fansnum;
			info.m_uConcer = data.fans[i].attentionnum;
			info.m_isBoth = data.fans[i].isboth;
            info.m_channelId = data.fans[i].channel;
			listinfos.Add(info);
		}
		RelationshipMgr.Instance().UpdateRelations(RelationType.RelationType_Focused, listinfos);
	}

	void handle_add_fans_s2c(object msg)
	{

	}

	/// <summary>
	/// Full fans list, stored through SetRelations with the reply's startid and listnum.
	/// </summary>
	void handle_fans_list_s2c(object msg)
	{
		msg_class.fans_list_s2c.Data data = (msg_class.fans_list_s2c.Data)msg;
		List<RelationInfo> listinfos = new List<RelationInfo>();
		for (int i = 0 ;i < data.datas.Count; ++i)
		{
			RelationInfo info = new RelationInfo();
			info.m_lRoleID = data.datas[i].roleid;
			info.m_uIconID = data.datas[i].icon;
			info.m_bSex = data.datas[i].sex;
			info.m_strRelationName = data.datas[i].name;
			info.m_uGrade = data.datas[i].grade;
			info.m_uStar = data.datas[i].star;
			info.m_uDistance = data.datas[i].distance;
			info.m_uFansNum = data.datas[i].fansnum;
			info.m_uConcer = data.datas[i].attentionnum;
			info.m_isBoth = data.datas[i].isboth;
            info.m_channelId = data.datas[i].channel;
			listinfos.Add(info);
		}
		RelationshipMgr.Instance().SetRelations(RelationType.RelationType_Focused, listinfos, data.startid, data.listnum);
	}


	/// <summary>
	/// Searches for a player by name. The reply is handled by handle_find_attention_s2c.
	/// </summary>
	public void RequestFindAttention(System.String strName)
	{
		msg_class.find_attention_c2s.Data data = MessageSender.Find_attention_c2s_data;
		data.name = strName;
		m_netServer.Send(msg_class.find_attention_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Only result 0 reaches RelationPanel, so the result passed in is always 0. Other results are
	/// not shown here.
	/// </summary>
	void handle_find_attention_s2c(object msg)
	{
		msg_class.find_attention_s2c.Data data = (msg_class.find_attention_s2c.Data)msg;

		if(data.result == 0)
		{
			RelationPanel.Instance().SetFindFriendData(data.roleid, data.name, data.icon, data.result, data.attentionstate);
		}
		else
		{

		}
	}

	/// <summary>
	/// Requests an exchange for the given hbid. The code that comes back is shown by
	/// handle_exchange_hb_s2c.
	/// </summary>
	public void RequestExchangeHBB(ushort id) {
		msg_class.exchange_hb_c2s.Data data = MessageSender.Exchange_hb_c2s_data;
		data.hbid = id;
		m_netServer.Send(msg_class.exchange_hb_c2s.MSGID, data.ToBytes());
	}

	void handle_exchange_hb_s2c(object msg) {
		msg_class.exchange_hb_s2c.Data data = (msg_class.exchange_hb_s2c.Data)msg;
		ExchangeCodePanel.Instance().ShowExchangeCode(data.exchange_code);
	}

	public void RequestExchangeLog() {
		msg_class.exchange_hb_log_c2s.Data data = MessageSender.Exchange_hb_log_c2s_data;
		m_netServer.Send(msg_class.exchange_hb_log_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Each log entry maps hongbaobi to dMoney and exchange_code to uChangeCode. The list is then
	/// handed to FireHallMgr.GetFireChangeData.
	/// </summary>
	void handle_exchange_hb_log_s2c(object msg) {
		msg_class.exchange_hb_log_s2c.Data data = (msg_class.exchange_hb_log_s2c.Data)msg;
		List<FireChangeRecord> listrecord = new List<FireChangeRecord>();
		for (int i = 0 ; i < data.hbs.Count; ++i)
		{
			FireChangeRecord temp = new FireChangeRecord();
			temp.dMoney = data.hbs[i].hongbaobi;
			temp.uChangeCode = data.hbs[i].exchange_code;
			listrecord.Add(temp);
		}
		FireHallMgr.Instance().GetFireChangeData(listrecord);
	}

	/// <summary>
	/// Skips a broadcast whose gameid matches the local player's game. Otherwise it joins gamename
	/// and hbbi with a bar, for example "X" and 5 give "X|5", and broadcasts the result with 1.
	/// </summary>
	void handle_broadcast_bighb_s2c(object msg) {
		msg_class.broadcast_bighb_s2c.Data data = (msg_class.broadcast_bighb_s2c.Data)msg;
		if (data.gameid == AccountInfoMgr.Instance().GameID) {
			return;
		}
		string strMsg = data.gamename + "|" + data.hbbi;
		NoticeMgr.Instance().BroadcastBigHB(strMsg, 1);
	}

	//月卡
	List<MonthCardData> m_listMonthCard = new List<MonthCardData>();

	/// <summary>
	/// Claims the month-card reward for one chargeid. The reply is handled by
	/// handle_monthcard_reward_s2c.
	/// </summary>
	public void SendMonthCardReward(ushort uChargeID)
	{
		msg_class.monthcard_reward_c2s.Data data = MessageSender.Monthcard_reward_c2s_data;
		data.chargeid = uChargeID;
		m_netServer.Send(msg_class.monthcard_reward_c2s.MSGID, data.ToBytes());
	}

	/// <summary>
	/// Replaces m_listMonthCard with a new list, so cards from an earlier init do not survive. It
	/// fills the list through SetMonthCard and passes the whole list to MonthCardMgr.GetData.
	/// </summary>
	void handle_init_monthcard_s2c(object msg)
	{
		msg_class.init_monthcard_s2c.Data data = (msg_class.init_monthcard_s2c.Data)msg;
		m_listMonthCard = new List<MonthCardData>();
		for (int i = 0; i < data.state.Count; ++i)
		{
			SetMonthCard(data.state[i]);
		}
		MonthCardMgr.Instance.GetData(m_listMonthCard);
	}

	/// <summary>
	/// A charge message updates or adds one card, then passes the full list to MonthCardMgr again.
	/// </summary>
	void handle_charge_monthcard_s2c(object msg)
	{
		msg_class.charge_monthcard_s2c.Data data = (msg_class.charge_monthcard_s2c.Data)msg;
		SetMonthCard(data.state);
		MonthCardMgr.Instance.GetData(m_listMonthCard);
	}

	/// <summary>
	/// A non-zero result shows a notice with that code and returns without changing any card.
	/// </summary>
	void handle_monthcard_reward_s2c(object msg)
	{
		msg_class.monthcard_reward_s2c.Data data = (msg_class.monthcard_reward_s2c.Data)msg;
		if (data.result != 0)
		{
			NoticeMgr.Instance().Notice((int)data.result);
			return;
		}

		// On success the matching card's rewardTime is updated if the card exists. MonthCardMgr
		// and MonthCardPanel are told false for the chargeid even when no card matched.
		MonthCardData card = m_listMonthCard.Find(c => c.chargeId == data.chargeid);
		if (card != null)
		{
			card.rewardTime = data.rewardtime;
		}
		MonthCardMgr.Instance.GetRewardState(data.chargeid, false);
		MonthCardPanel.Instance().GetChargeState(data.chargeid, false);
	}

	//同一张月卡(chargeid)只保留一份，续费时更新
	void SetMonthCard(msg_class.monthcard state)
	{
		// Example: if a card with chargeid 2 exists and a renewal for chargeid 2 arrives, the same
		// object gets the new start, end and reward times, and the list length stays the same.
		MonthCardData card = m_listMonthCard.Find(c => c.chargeId == state.chargeid);
		if (card == null)
		{
			card = new MonthCardData();
			card.chargeId = state.chargeid;
			m_listMonthCard.Add(card);
		}
		card.startTime = state.starttime;
		card.endTime = state.endtime;
		card.rewardTime = state.rewardtime;
	}
}
