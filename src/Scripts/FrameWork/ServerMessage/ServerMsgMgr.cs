/*
 * Client half of the server message manager. Each handle_* method takes a decoded server message
 * as object, casts it to its concrete Data type, and writes the values into singleton managers and
 * panels such as AccountInfoMgr, RoomBallMgr and ChestPanel. Each public request method fills a
 * Data object taken from MessageSender and sends its bytes through m_netServer under the matching
 * MSGID. Room-ball handlers look balls up by id and skip ids not present locally. The charge flow
 * runs in order: RequestOrderID, then handle_charge_s2c stores the order and starts third-party
 * payment, then RequestChargetoServer posts the receipt over HTTP, then handle_chargeserver_s2c
 * starts polling through the shared m_nIsChargeOkTimer.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaFramework;
using msg_class;
using System;


public partial class ServerMsgMgr
{
    #region OnMessage的回复消息处理

    void handle_use_clothes_s2c(object msg)
    {
        use_clothes_s2c.Data sMsg = (use_clothes_s2c.Data)msg;
        // Only a flag of exactly 1 counts as worn. The -1 that UseClothes sends for "off", and 0
        // or any other value, all become false.
        bool bUse = sMsg.flag == 1;
        AccountInfoMgr.Instance().SetUsedClothes(sMsg.clothesid, bUse);
    }

    void handle_del_clothes_s2c(object msg)
    {
        del_clothes_s2c.Data sMsg = (del_clothes_s2c.Data)msg;
        AccountInfoMgr.Instance().DelClothes(sMsg.clothesid);
    }

    void handle_add_clothes_s2c(object msg)
    {
        add_clothes_s2c.Data sMsg = (add_clothes_s2c.Data)msg;
        AccountInfoMgr.Instance().AddClothes(sMsg.clothesid);
    }

    /// <summary>
    /// Encodes bUse as 1 or -1 in the short flag field. handle_use_clothes_s2c decodes it back to
    /// true only for 1.
    /// </summary>
    public void UseClothes(ushort uID, bool bUse)
    {
        use_clothes_c2s.Data sMsg = MessageSender.Use_clothes_c2s_data;
        sMsg.clothesid = uID;
        sMsg.flag = bUse ? (short)1 : (short)-1;
        m_netServer.Send(use_clothes_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_add_speed_skill_s2c(object msg)
    {
        add_speed_skill_s2c.Data sMsg = (add_speed_skill_s2c.Data)msg;
        // The new weight is applied only when the ball exists locally. A missing ball is logged,
        // but SpeedAdd below still runs because it is keyed by player and skill, not by ball.
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.ballid);
        if (room_ball != null)
        {
            room_ball.SetWeight(sMsg.weight);
        }
        else
        {
            Debug.LogError("not find ball id: " + sMsg.ballid + " when add_speed_skill_s2c");
        }
        SkillParsing.SpeedAdd(sMsg.playerid, sMsg.skillid);
    }

    void handle_before_merge_s2c(object msg)
    {
        before_merge_s2c.Data sMsg = (before_merge_s2c.Data)msg;
        // Both balls must exist locally, otherwise the message is dropped without a log.
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.ballid);
        RoomBall merge_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.mergeballid);
        if (room_ball == null || merge_ball == null)
        {
            return;
        }
        merge_ball.ClearChase();
        // The ball named by mergeballid stops chasing and moves toward room_ball's position as it
        // is at this moment, over GameDefine.MERGEMOVETOOTHERTIME.
        merge_ball.TrackPosition(room_ball.transform.position, GameDefine.MERGEMOVETOOTHERTIME);
    }
    public void UseSkillAddSpeed(ushort uBallID)
    {
        add_speed_skill_c2s.Data sMsg = MessageSender.Add_speed_skill_c2s_data;
        sMsg.ballid = uBallID;
        m_netServer.Send(add_speed_skill_c2s.MSGID, sMsg.ToBytes());
    }

    public void BeforMerge(ushort ballID, ushort mergeBallID)
    {
        // Uses the same two field names that handle_before_merge_s2c reads. ballid is the ball
        // whose position is the target, and mergeballid is the ball that moves.
        before_merge_c2s.Data sMsg = MessageSender.Before_merge_c2s_data;
        sMsg.ballid = ballID;
        sMsg.mergeballid = mergeBallID;
        m_netServer.Send(before_merge_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_add_ballbuff_s2c(object msg)
    {
        add_ballbuff_s2c.Data sMsg = (add_ballbuff_s2c.Data)msg;
        // First pass: every ball listed in balls receives buffid with effectid. Unknown ids are
        // skipped without logging.
        for (int i = 0; i < sMsg.balls.Count; ++i)
        {
            RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.balls[i]);
            if (room_ball != null)
            { 
                room_ball.m_buffComponent.AddBuff(sMsg.buffid, sMsg.effectid);
            }
        }
        // Second pass: for each delbuffs entry, that entry's own buff is removed from its ball and
        // the message's buffid is then added. A replacement is therefore delete-then-add on the
        // same ball.
        for (int i = 0; i < sMsg.delbuffs.Count; ++i)
        {
            RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.delbuffs[i].ballid);
            if (room_ball != null)
            {
                room_ball.m_buffComponent.DelBuff(sMsg.delbuffs[i].buffid);
                room_ball.m_buffComponent.AddBuff(sMsg.buffid, sMsg.effectid);
            }
        }
    }

    void handle_del_ballbuff_s2c(object msg)
    {
        del_ballbuff_s2c.Data sMsg = (del_ballbuff_s2c.Data)msg;
        // Removes the one buffid from every listed ball that exists locally. Unknown ball ids are
        // ignored.
        for (int i = 0; i < sMsg.balls.Count; ++i)
        {
            RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.balls[i]);
            if (room_ball != null)
            {
                room_ball.m_buffComponent.DelBuff(sMsg.buffid);
            }
        }
    }

    public void UseSkillFireEnemy(ushort uID, Vector3 v3Pos, List<ushort> listBall)
    {
        msg_class.fireskill_c2s.Data sMsg = MessageSender.Fireskill_c2s_data;
        // The list is cleared and then replaced by the caller's listBall reference. The targets
        // serialized are whatever listBall holds when Send runs. Only x and y of v3Pos are sent; z
        // is dropped.
        sMsg.fireballids.Clear();
        sMsg.skillballid = uID;
        sMsg.skillballpos.posx = v3Pos.x;
        sMsg.skillballpos.posy = v3Pos.y;
        sMsg.fireballids = listBall;
        m_netServer.Send(fireskill_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_fireskill_s2c(object msg)
    {
        // In any state other than eGameState_Game the message is discarded before the cast, so
        // nothing in the scene is touched.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        { return ; }
        msg_class.fireskill_s2c.Data sMsg = (msg_class.fireskill_s2c.Data)msg;
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.skillballid);
        if (room_ball == null)
        {
            Debugger.LogError("handle_fireskill_s2c get error ballid not find " + sMsg.skillballid);
            return;
        }
        // Only the skill effect is played here. No weight or target ball data is read from this
        // message.
        room_ball.DoRealSkillEffect(sMsg.skillid);
    }

    public void UseThunderSkillEnemy(ushort uID, Vector3 v3Pos, List<ushort> listBall)
    {
        msg_class.thunderskill_c2s.Data sMsg = MessageSender.Thunderskill_c2s_data;
        // Same packing as UseSkillFireEnemy: clear, set ball id and x/y, then assign the caller's
        // list as thunderballids.
        sMsg.thunderballids.Clear();
        sMsg.skillballid = uID;
        sMsg.skillballpos.posx = v3Pos.x;
        sMsg.skillballpos.posy = v3Pos.y;
        sMsg.thunderballids = listBall;
        m_netServer.Send(thunderskill_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_thunderskill_s2c(object msg)
    {
        // Same flow as handle_fireskill_s2c. It acts only in eGameState_Game, logs and returns
        // when skillballid is missing, and otherwise plays the effect for skillid.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        { return; }
        msg_class.thunderskill_s2c.Data sMsg = (msg_class.thunderskill_s2c.Data)msg;
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.skillballid);
        if (room_ball == null)
        {
            Debugger.LogError("handle_fireskill_s2c get error ballid not find " + sMsg.skillballid);
            return;
        }
        room_ball.DoRealSkillEffect(sMsg.skillid);
    }

    public void UseSkillBlastEnemy(ushort uID, Vector3 v3Pos, List<ushort> listBall)
    {
        msg_class.spit_bullet_c2s.Data sMsg = MessageSender.Spit_bullet_c2s_data;
        // The blast skill travels as spit_bullet_c2s. It carries ballid, an x/y position and the
        // targetids list, which is cleared and then replaced by the caller's list.
        sMsg.targetids.Clear();
        sMsg.ballid = uID;
        sMsg.ballpos.posx = v3Pos.x;
        sMsg.ballpos.posy = v3Pos.y;
        sMsg.targetids = listBall;
        m_netServer.Send(spit_bullet_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_spit_bullet_s2c(object msg)
    {
        // Discarded outside eGameState_Game. The shooter must exist locally or the whole message
        // is dropped after logging.
        if (GameStateMgr.Instance().CurrentGameState != eGameState.eGameState_Game)
        { return; }
        spit_bullet_s2c.Data sMsg = (spit_bullet_s2c.Data)msg;
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.ballid);
        if (room_ball == null)
        {
            Debugger.LogError("handle_spit_bullet_s2c get error ballid not find " + sMsg.ballid + "PlayerID is"+AccountInfoMgr.Instance().PlayerID);
            return;
        }
        Transform laser = room_ball.GetTagPoint("Laser_point", room_ball.transform);
        
        // The shooter's new weight is set before its skill effect plays. Bullets are handled only
        // after that.
        room_ball.SetWeight(sMsg.skillballweight);
        room_ball.DoRealSkillEffect(sMsg.skillid);
        // For each bullet group, bomb balls that are missing, or whose RoomPlayer is null, are
        // skipped along with all of their bullet balls.
        for (int i = 0; i < sMsg.bullets.Count; i++)
        {
            RoomBall bombball = RoomBallMgr.Instance().GetRoomBall(sMsg.bullets[i].bombballid);
            if (bombball != null)
            {
                RoomPlayer player = bombball.RoomPlayer;
                if (player != null)
                {
                    for (int j = 0; j < sMsg.bullets[i].bulletballs.Count; ++j)
                        {
                        // If player.IsSelf returns true for the bullet id, the existing local ball
                        // is updated. Otherwise a new ball is created for that player.
                        if (player.IsSelf(sMsg.bullets[i].bulletballs[j].ballid))
                        {
                            RoomBall bullet = RoomBallMgr.Instance().GetRoomBall(sMsg.bullets[i].bulletballs[j].ballid);
                            if (bullet != null)
                            {
                                bullet.SetWeight(sMsg.bullets[i].bulletballs[j].ballweight);
                                // The typeof comparison matches only the exact MainRoomBall type,
                                // not subclasses. Only such balls get ResetMerge after the weight
                                // change.
                                if(typeof(MainRoomBall) == bullet.GetType())
                                {
                                    ((MainRoomBall)bullet).ResetMerge();
                                }
                            }
                        }
                        else
                        {
                            // A created ball gets its weight before InitPosition places it at the
                            // server's posx/posy.
                            RoomBall bullet = player.CreateBall(sMsg.bullets[i].bulletballs[j].ballid);
                            bullet.SetWeight(sMsg.bullets[i].bulletballs[j].ballweight);
                            bullet.InitPosition(sMsg.bullets[i].bulletballs[j].posx, sMsg.bullets[i].bulletballs[j].posy);
                        }
                    }
                }

            }
        }
    }

    public void RequestStartTalk()
    {
        request_voice_chat_c2s.Data sMsg = MessageSender.Request_voice_chat_c2s_data;
        m_netServer.Send(request_voice_chat_c2s.MSGID, sMsg.ToBytes());
    }

    public void HeartBeat()
    {
		heart_beat_c2s.Data sMsg = MessageSender.Heart_beat_c2s_data;
		m_netServer.Send (heart_beat_c2s.MSGID, sMsg.ToBytes ());
        // LastPairTime is stamped with the current ServerTime right after the heartbeat is sent.
        TimeSynchronization.LastPairTime = TimeSynchronization.ServerTime;
    }

    void handle_request_voice_chat_s2c(object msg)
    {
        request_voice_chat_s2c.Data sMsg = (request_voice_chat_s2c.Data)msg;
        // A voiceid of 0 is treated as "no session". Only non-zero ids start talking.
        if (sMsg.voiceid != 0)
        {
            YWSoundMgr.Instance().StartTalk(sMsg.voiceid);
        }
    }

    //隐身
    public void UseHidingSkill(bool bState)
    {
        hiding_skill_c2s.Data sMsg = MessageSender.Hiding_skill_c2s_data;
        // true is sent as 1 and false as 0 in the byte state field.
        sMsg.state = bState?(byte)1:(byte)0;
        m_netServer.Send(hiding_skill_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_hiding_skill_s2c(object msg)
    {
        hiding_skill_s2c.Data sMsg = (hiding_skill_s2c.Data)msg;
        // All hiding parameters go straight to SkillParsing.HidingState, keyed by player and
        // skill. No ball is looked up here.
        SkillParsing.HidingState(sMsg.playerid, sMsg.skillid, sMsg.state, sMsg.hidingtime, sMsg.weaken, sMsg.losespeed);
    }

    public void DisConnectRoom()
    {
        // The stored room key is cleared before the disconnect is sent. RequestLeaveRoom clears it
        // after sending instead. Either way it is empty once the call returns.
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
        disconnnet_room_c2s.Data sMsg = MessageSender.Disconnnet_room_c2s_data;
        m_netServer.Send(disconnnet_room_c2s.MSGID, sMsg.ToBytes());
    }

    //技能吟唱状态
    public void UseSkillHandUp(ulong playerID, ushort ballID, ushort skillID)
    {
        // Carries player, ball and skill ids for the singing state. The reply is handled by
        // handle_skill_sing_s2c.
        skill_sing_c2s.Data sMsg = MessageSender.Skill_sing_c2s_data;
        sMsg.playerid = playerID;
        sMsg.skillball = ballID;
        sMsg.skillid = skillID;
        m_netServer.Send(skill_sing_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_skill_sing_s2c(object msg)
    {
        skill_sing_s2c.Data sMsg = (skill_sing_s2c.Data)msg;
        // A cancel value of 1 ends handling. Otherwise the ball, if found locally, starts
        // UseHandUpSkill with the skill id.
        if(sMsg.cancel == 1) { return; }
        RoomBall room_ball = RoomBallMgr.Instance().GetRoomBall(sMsg.skillball);
        if(room_ball != null)
        {
            room_ball.UseHandUpSkill(sMsg.skillid);
        }
    }
    
    public void RequestBuySkin(int nID)
    {
        buy_skin_c2s.Data sMsg = MessageSender.Buy_skin_c2s_data;
        sMsg.skinid = nID;
        m_netServer.Send(buy_skin_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_buy_skin_s2c(object msg)
    {
        buy_skin_s2c.Data sMsg = (buy_skin_s2c.Data)msg;
        // A skinid of 0 adds nothing. The skin panel below is disabled in both cases.
        if (sMsg.skinid != 0)
        {
            AccountInfoMgr.Instance().AddSkin(sMsg.skinid);
        }
        // 刷新界面
        ChildPifuPanel.Instance().SetEnable(false);
    }

    void handle_del_skin_s2c(object msg)
    {
        msg_class.del_skin_s2c.Data sMsg = (msg_class.del_skin_s2c.Data)msg;
        // The skin is removed from both the timed-skin manager and the account's owned skins.
        TimerSkinMgr.Instance().DelSkin(sMsg.skinid);
        AccountInfoMgr.Instance().DelSkin(sMsg.skinid);
    }

    // 进化
    public void Evolution(int id)
    {
        evolution_c2s.Data sMsg = MessageSender.Evolution_c2s_data;
        sMsg.evolutionsid = id;
        m_netServer.Send(evolution_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_evolution_s2c(object msg)
    {
        
    }

    public void Synthesis(int id)
    {
        synthesis_c2s.Data sMsg = MessageSender.Synthesis_c2s_data;
        sMsg.synthesisid = id;
        m_netServer.Send(synthesis_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_synthesis_s2c(object msg)
    {

    }

    public void BuyMallSkin(int mallID)
    {
        buymall_id_c2s.Data sMsg = MessageSender.Buymall_id_c2s_data;
        sMsg.mallid = mallID;
        m_netServer.Send(buymall_id_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_buymall_id_s2c(object msg)
    {
        buymall_id_s2c.Data sMsg = (buymall_id_s2c.Data)msg;
    }

    void handle_init_items_s2c(object msg)
    {
        init_items_s2c.Data sMsg = (init_items_s2c.Data)msg;
        // The item list is passed whole to ItemsMgr.InitMyItems.
        ItemsMgr.Instance().InitMyItems(sMsg.itemdata);
    }

    void handle_update_item_s2c(object msg)
    {
        update_item_s2c.Data sMsg = (update_item_s2c.Data)msg;
        // protoid is cast to int before UpdateItem, and num is passed as received.
        ItemsMgr.Instance().UpdateItem((int)sMsg.protoid, sMsg.num);
    }

    void handle_init_box_s2c(object msg)
    {
        init_box_s2c.Data sMsg = (init_box_s2c.Data)msg;
        // 背包里的箱子
        for (int i = 0; i < sMsg.itemdata.Count; ++i)
        {
            // 活动宝箱放入AccountInfo里面
            if (sMsg.itemdata[i].slot >= GameDefine.ACTIVITY_BOX_SLOT)
            {
                // Slots at or above GameDefine.ACTIVITY_BOX_SLOT are stored by protoid and slot
                // only. State and boxtime are used only for the lower chest slots below.
                AccountInfoMgr.Instance().AddActivityBox(sMsg.itemdata[i].protoid, sMsg.itemdata[i].slot);
            }
            else
            {
                ChestPanel.Instance().InitBox(sMsg.itemdata[i].protoid, sMsg.itemdata[i].slot, sMsg.itemdata[i].state, sMsg.itemdata[i].boxtime);
            }

        }
        // 时间值
        ChestPanel.Instance().SetSpecialBoxTime(0, sMsg.freebox_gettimer);
        // Index 0 receives freebox_gettimer and index 1 receives goldbox_freetimer.
        ChestPanel.Instance().SetSpecialBoxTime(1, sMsg.goldbox_freetimer);
        ChestPanel.Instance().SetNextTimes(sMsg.goldbox_num);      // 标识还有多少次开锁要钱
    }
    
    void handle_add_box_s2c(object msg)
    {
        add_box_s2c.Data sMsg = (add_box_s2c.Data)msg;
        // The settlement panel gets the box id only when gameid matches the account's current
        // GameID. The box itself is stored in either case.
        if (sMsg.gameid == AccountInfoMgr.Instance().GameID)
        {
            // 正确的版本，结算面板接受这个值
            ProceduresSettlementMgr.Instance().AddBoxID(sMsg.item.protoid);
        }
        
        // 活动宝箱放入AccountInfo里面
        if (sMsg.item.slot >= GameDefine.ACTIVITY_BOX_SLOT)
        {
            AccountInfoMgr.Instance().AddActivityBox(sMsg.item.protoid, sMsg.item.slot);
        }
        else
        {
            // A regular slot is added to ChestPanel with its state and timer. handle_del_box_s2c
            // later removes it by slot with the same threshold split.
            ChestPanel.Instance().AddBox(sMsg.item.protoid, sMsg.item.slot, sMsg.item.state, sMsg.item.boxtime);
        }
    }

    void handle_del_box_s2c(object msg)
    {
        del_box_s2c.Data sMsg = (del_box_s2c.Data)msg;
        // 活动宝箱放入AccountInfo里面
        if (sMsg.slot >= GameDefine.ACTIVITY_BOX_SLOT)
        {
            AccountInfoMgr.Instance().DelActivityBox(sMsg.slot);
        }
        else
        {
            ChestPanel.Instance().DelBox(sMsg.slot);
        }
    }

    // 请求计时宝箱
    public void RequestOpenSpecialBox(ushort uType)
    {
        special_box_c2s.Data sMsg = MessageSender.Special_box_c2s_data;
        sMsg.type = uType;
        m_netServer.Send(special_box_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_special_box_s2c(object msg)
    {
        special_box_s2c.Data sMsg = (special_box_s2c.Data)msg;
        // 重置时间值
        ChestPanel.Instance().SetSpecialBoxTime(sMsg.type, sMsg.timer);
        ChestPanel.Instance().SetNextTimes(sMsg.goldbox_num);      // 标识还有多少次开锁要钱
        List<ShowItem> list = new List<ShowItem>();
        // Items with the same protoid are merged by summing num. For example, entries 101×2 and
        // 101×3 become one entry 101×5. The list stays in first-seen order until sorted.
        for (int i = 0; i < sMsg.items.Count; ++i)
        {
            ShowItem si = new ShowItem();
            si.nID = (int)sMsg.items[i].protoid;
            si.nNum = sMsg.items[i].num;
            ShowItem finditem = list.Find(item =>
            {
                return item.nID == si.nID;
            });
            if (finditem == null)
            {
                list.Add(si);
            }
            else
            {
                finditem.nNum += si.nNum;
            }
        }

        // Exchange entries are never merged. Each is appended as one item with nNum 1, bExchange
        // set, and its price and money type.
        for (int i = 0; i < sMsg.exchanges.Count; ++i)
        {
            ShowItem si = new ShowItem();
            si.nID = (int)sMsg.exchanges[i].itemid;
            si.nNum = 1;
            si.bExchange = true;
            si.nMoney = sMsg.exchanges[i].money;
            si.nMoneyType = sMsg.exchanges[i].moneytype;
            list.Add(si);
        }

        // For a type of 0, realboxtype is 5; for any other type it stays 4. That value is what
        // ShowBoxRewardPanel receives.
        ushort realboxtype = 4;//普通宝箱数字编号为4
        if (sMsg.type == 0)
        {
            realboxtype = 5;//黄金宝箱数字编号为5
        }

        // An empty reward list shows no panel. The timers above are still updated.
        if (list.Count>0)
        {
            list.Sort(ItemsMgr.CompareByShowItem);
            ShowBoxRewardPanel.Instance().SetReward(realboxtype, list);
        }
        
    }

    // 请求开箱
    public void OpenBox(ushort slot)
    {
        open_box_c2s.Data sMsg = MessageSender.Open_box_c2s_data;
        sMsg.slot = slot;
        m_netServer.Send(open_box_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_open_box_s2c(object msg)
    {
        open_box_s2c.Data sMsg = (open_box_s2c.Data)msg;
        // Rewards are built only when result is 0. Any other result changes nothing here.
        if (sMsg.result==0)
        {
            List<ShowItem> list = new List<ShowItem>();
            // Same merge as handle_special_box_s2c. Duplicate protoids are summed, exchanges are
            // appended one each, and then the list is sorted.
            foreach (var data in sMsg.items)
            {
                ShowItem si = new ShowItem();
                si.nID = (int)data.protoid;
                si.nNum = data.num;
                ShowItem finditem = list.Find(item =>
                {
                    return item.nID == si.nID;
                });
                if (finditem == null)
                {
                    list.Add(si);
                }
                else
                {
                    finditem.nNum += si.nNum;
                }
            }

            for (int i = 0; i < sMsg.exchanges.Count; ++i)
            {
                ShowItem si = new ShowItem();
                si.nID = (int)sMsg.exchanges[i].itemid;
                si.nNum = 1;
                si.bExchange = true;
                si.nMoney = sMsg.exchanges[i].money;
                si.nMoneyType = sMsg.exchanges[i].moneytype;
                list.Add(si);
            }

            list.Sort(ItemsMgr.CompareByShowItem);
            // Unlike the special-box reply, the panel is shown even with an empty list, and the
            // box type comes directly from the message.
            ShowBoxRewardPanel.Instance().SetReward(sMsg.type, list);
        }
        
    }

    // 开始解锁
    public void StartUnLockBox(ushort slot)
    {
        open_box_time_c2s.Data sMsg = MessageSender.Open_box_time_c2s_data;
        sMsg.slot = slot;
        m_netServer.Send(open_box_time_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_open_box_time_s2c(object msg)
    {
        open_box_time_s2c.Data sMsg = (open_box_time_s2c.Data)msg;
        // The slot is updated to state 2 with the server's boxendtime.
        ChestPanel.Instance().UpdateBox(sMsg.slot, 2, sMsg.boxendtime);
    }

    // 开锁
    public void OpenBoxImmediate(ushort slot)
    {
        gold_open_c2s.Data sMsg = MessageSender.Gold_open_c2s_data;
        sMsg.slot = slot;
        m_netServer.Send(gold_open_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_other_login_s2c(object msg)
    {
        // The connection is dropped first with the other-device reason. Logout and the switch to
        // the login state happen only when the notice callback runs.
        DisConnectActive((int)eNoticeMsgID.eNoticeTipsType_LoginByOtherDevice);
        string strRes = NoticeMgr.Instance().GetNoticeString((int)eNoticeMsgID.eNoticeTipsType_LoginByOtherDevice);
        NoticePanel.Instance().SetNotice(strRes, delegate
        {
            AccountInfoMgr.Instance().LogOut();
            GameStateMgr.Instance().ChangeGameState(eGameState.eGameState_Login);
        });
    }

    // 设置主球
    public void SetMainBall(ushort ballID)
    {
        skill_main_ball_c2s.Data sMsg = MessageSender.Skill_main_ball_c2s_data;
        sMsg.mainball = ballID;
        m_netServer.Send(skill_main_ball_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_skill_main_ball_s2c(object msg)
    {
        msg_class.skill_main_ball_s2c.Data sMsg = (msg_class.skill_main_ball_s2c.Data)msg;
        RoomPlayer player = RoomPlayerMgr.Instance().GetRoomPlayer(sMsg.playerid);
        if (player == null)
        {
            // 异常没有这个PLAYER或者主球进化那个球已经不存在
            return;
        }
        // Only the player's MainBallID is updated. No ball is looked up or changed here.
        player.MainBallID = sMsg.mainball;
    }

    public void RequestLeaveRoom()
    {
        leave_room_c2s.Data sMsg = MessageSender.Leave_room_c2s_data;
        m_netServer.Send(leave_room_c2s.MSGID, sMsg.ToBytes());
        // The key is cleared after the leave request is sent.
        AccountInfoMgr.Instance().JoinRoomKey = string.Empty;
    }

    public void RequetUpdateSigture(string strSignature)
    {
        set_signature_c2s.Data sMsg = MessageSender.Set_signature_c2s_data;
        sMsg.signature = strSignature;
        m_netServer.Send(set_signature_c2s.MSGID, sMsg.ToBytes());
    }

    public void RequetUpdateIcon(ushort uID)
    {
        set_icon_c2s.Data sMsg = MessageSender.Set_icon_c2s_data;
        sMsg.iconid = uID;
        m_netServer.Send(set_icon_c2s.MSGID, sMsg.ToBytes());
    }

    public void RequestUpdatePersonInfo(string strName,ushort uSex,ushort uAge)
    {
        // Name, sex and age travel together in set_name_c2s.
        set_name_c2s.Data sMsg = MessageSender.Set_name_c2s_data;
        sMsg.name = strName;
        sMsg.sex = uSex;
        sMsg.age = uAge;
        m_netServer.Send(set_name_c2s.MSGID, sMsg.ToBytes());
    }

    public void RequestGameInfo()
    {
        get_gamedata_c2s.Data sMsg = MessageSender.Get_gamedata_c2s_data;
        m_netServer.Send(get_gamedata_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_get_gamedata_s2c(object msg)
    {
        get_gamedata_s2c.Data sMsg = (get_gamedata_s2c.Data)msg;
        // Exactly two entries are expected. Any other count logs and stores nothing, and the
        // previous data stays in AccountInfoMgr.
        if (sMsg.gamedatas.Count != 2)
        {
            Debugger.LogError("Receive gameinfo not completed");
            return;
        }
        List<GameInfoData> list = new List<GameInfoData>();
        // Entries are copied into GameInfoData in received order, one per type.
        for (int i = 0; i < sMsg.gamedatas.Count; ++i)
        {
            GameInfoData node = new GameInfoData();
            node.uType = sMsg.gamedatas[i].type;
            node.uTimes = sMsg.gamedatas[i].gamenum;
            node.uMVP = sMsg.gamedatas[i].mvp;
            node.uEatNum = sMsg.gamedatas[i].eatnum;
            node.uEatRole = sMsg.gamedatas[i].eatrole;
            node.uMaxWeight = sMsg.gamedatas[i].maxweight;
            list.Add(node);
        }
        AccountInfoMgr.Instance().ReceiveGameInfoData(list);
    }

    public void GetGameResultLog()
    {
        get_gameresult_c2s.Data sMsg = MessageSender.Get_gameresult_c2s_data;
        m_netServer.Send(get_gameresult_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_get_gameresult_s2c(object msg)
    {
        get_gameresult_s2c.Data sMsg = (get_gameresult_s2c.Data)msg;
        List<LogResult> list = new List<LogResult>();
        // rolename goes into strAccount and gamename into strName. The other fields copy
        // one-to-one.
        for (int i = 0; i < sMsg.results.Count; ++i)
        {
            LogResult node = new LogResult();
            node.strGameID = sMsg.results[i].gameid;
            node.strAccount = sMsg.results[i].rolename;
            node.strArea = sMsg.results[i].area;
            node.strName = sMsg.results[i].gamename;
            node.uIcon = sMsg.results[i].icon;
            node.uMoney = sMsg.results[i].money;
            node.uRank = sMsg.results[i].rank;
            node.uWeight = sMsg.results[i].weight;
            node.uGametime = sMsg.results[i].gametime;
            node.uType = sMsg.results[i].type;
            node.uEat = sMsg.results[i].eatnum;
            node.uEatPlayer = sMsg.results[i].eatplaynum;
            node.uPlayerID = sMsg.results[i].playerid;
            list.Add(node);
        }
        AccountInfoMgr.Instance().ReceiveLogResult(list);
    }

    public void GetAllGameResultLog(string strGameID)
    {
        get_all_gameresult_c2s.Data sMsg = MessageSender.Get_all_gameresult_c2s_data;
        sMsg.gameid = strGameID;
        m_netServer.Send(get_all_gameresult_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_get_all_gamesult_s2c(object msg)
    {
        get_all_gameresult_s2c.Data sMsg = (get_all_gameresult_s2c.Data)msg;
        List<LogResult> list = new List<LogResult>();
        // Same field mapping as handle_get_gameresult_s2c, but the list goes to
        // ReceiveAllLogResult.
        for (int i = 0; i < sMsg.results.Count; ++i)
        {
            LogResult node = new LogResult();
            node.strGameID = sMsg.results[i].gameid;
            node.strAccount = sMsg.results[i].rolename;
            node.strArea = sMsg.results[i].area;
            node.strName = sMsg.results[i].gamename;
            node.uIcon = sMsg.results[i].icon;
            node.uMoney = sMsg.results[i].money;
            node.uRank = sMsg.results[i].rank;
            node.uWeight = sMsg.results[i].weight;
            node.uGametime = sMsg.results[i].gametime;
            node.uType = sMsg.results[i].type;
            node.uEat = sMsg.results[i].eatnum;
            node.uEatPlayer = sMsg.results[i].eatplaynum;
            node.uPlayerID = sMsg.results[i].playerid;
            list.Add(node);
        }
        AccountInfoMgr.Instance().ReceiveAllLogResult(list);
    }

    // 获取当前赛季信息
    public void GetGradeScore()
    {
        get_grade_score_c2s.Data sMsg = MessageSender.Get_grade_score_c2s_data;
        m_netServer.Send(get_grade_score_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_get_grade_score_s2c(object msg)
    {
        get_grade_score_s2c.Data sMsg = (get_grade_score_s2c.Data)msg;
        List<HornoData> list = new List<HornoData>();
        // Each season result becomes a HornoData with match, grade and star count, in received
        // order.
        for (int i = 0; i < sMsg.results.Count; ++i)
        {
            HornoData node = new HornoData();
            node.uMatchID = sMsg.results[i].matchid;
            node.uGradeID = sMsg.results[i].gradeid;
            node.uStar = sMsg.results[i].starnum;
            list.Add(node);
        }
        AccountInfoMgr.Instance().ReceiveHornoInfo(list);
    }

    public void CheckRegisterAccount(string strAccount)
    {
        regist_check_account_c2s.Data sMsg = MessageSender.Regist_check_account_c2s_data;
        sMsg.account = strAccount;
        m_netServer.Send(regist_check_account_c2s.MSGID, sMsg.ToBytes());
    }
    void handle_regist_check_account_s2c(object msg)
    {
        regist_check_account_s2c.Data sMsg = (regist_check_account_s2c.Data)msg;
        // The raw result code is passed on; AccountInfoMgr interprets it.
        AccountInfoMgr.Instance().RegistCheckResult(sMsg.result);
    }

    public void DoRegistAccount(string strAccount, string strPwd, string strSmscode)
    {
        // Account, password and SMS code are sent together. The reply goes through
        // handle_regist_account_s2c into AccountInfoMgr.RegistResult.
        regist_account_c2s.Data sMsg = MessageSender.Regist_account_c2s_data;
        sMsg.account = strAccount;
        sMsg.passwd = strPwd;
        sMsg.smscode = strSmscode;
        m_netServer.Send(regist_account_c2s.MSGID, sMsg.ToBytes());
    }

    //手机注册
    public void RequestSmscode(string strPhone, ushort uType)
    {
        // The phone and a type value are sent to request an SMS code.
        request_smscode_c2s.Data sMsg = MessageSender.Request_smscode_c2s_data;
        sMsg.phone = strPhone;
        sMsg.type = uType;
        m_netServer.Send(request_smscode_c2s.MSGID, sMsg.ToBytes());
    }

    public void DoPhoneRegist(string strAccount, string strPwd, ushort uType)
    {
        // Sends through the account-check message with the type field also set.
        regist_check_account_c2s.Data sMsg = MessageSender.Regist_check_account_c2s_data;
        sMsg.account = strAccount;
        sMsg.smscode = strPwd;
        sMsg.type = uType;
        m_netServer.Send( regist_check_account_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_regist_account_s2c(object msg)
    {
        regist_account_s2c.Data sMsg = (regist_account_s2c.Data)msg;
        AccountInfoMgr.Instance().RegistResult(sMsg.result);
    }

    //请求订单信息
    public void RequestOrderID(ushort uID)
    {
        charge_c2s.Data sMsg = MessageSender.Charge_c2s_data;
        sMsg.chargeid = uID;
        m_netServer.Send(charge_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_charge_s2c(object msg)
    {
        charge_s2c.Data sMsg = (charge_s2c.Data)msg;
        // The server's order fields are copied into a ChargeOrder and stored before payment
        // starts. RequestChargetoServer later reads them back from that node.
        ChargeOrder node = new ChargeOrder();
        node.chargeid = sMsg.chargeid;
        node.chargetime = sMsg.chargetime;
        node.chargeurl = sMsg.chargeurl;
        node.gift_gold = sMsg.gift_gold;
        node.gold = sMsg.gold;
        node.money = sMsg.money;
        node.orderid = sMsg.orderid;
        node.platformid = sMsg.platformid;
        
        AccountInfoMgr.Instance().AddChargeOrder(node);
        // The third-party payment is started with orderid, money, currency CNY, the account's
        // PaymentType, and gold plus gift_gold as text. For example, gold 60 and gift_gold 6 pass
        // "66".
        ThirdInterFace.Instance().SetChargeRequest(node.orderid.ToString(), "钻石", node.money.ToString(), "CNY", AccountInfoMgr.Instance().PaymentType, (sMsg.gift_gold + sMsg.gold).ToString());
    }

    //发送服务器充值请求
    public void RequestChargetoServer(ChargeOrder node, string strReceipt)
    {
        // @node是发送给服务器的订单信息
        // @strReceipt是从第三方平台获取的信息，发给服务器自己去验证
        chargeserver_c2s.Data sMsg = MessageSender.Chargeserver_c2s_data;
        // Fields are copied back from the stored order. chargeid fills both chargeid and goodsid,
        // and account and player ids come from AccountInfoMgr.
        sMsg.account = AccountInfoMgr.Instance().AccountID;
        sMsg.chargeid = node.chargeid;
        sMsg.chargetime = node.chargetime;
        sMsg.gift_gold = node.gift_gold;
        sMsg.gold = node.gold;
        sMsg.goodsid = node.chargeid;
        sMsg.money = node.money;
        sMsg.orderid = node.orderid;
        sMsg.platformid = node.platformid;
        sMsg.playerid = AccountInfoMgr.Instance().PlayerID;
        sMsg.receipt = strReceipt;

        // seed ends up as the last string in valueString of default-table entry 7, because the
        // loop overwrites it on each pass.
        Protodefaultdata pdata = Singleton<ProtoManager>.instance.ProtoDefaultTable.get(7);
        string seed = string.Empty;
        foreach (var item in pdata.valueString)
        {
            seed = item;
        }
        //seed不能被获取
        String aboutsign = seed + sMsg.orderid + AccountInfoMgr.Instance().PlayerID + sMsg.money + sMsg.gold + sMsg.gift_gold + sMsg.chargetime + strReceipt;
        sMsg.sign = LuaFramework.Util.md5(aboutsign);
        // This request goes over HTTP to the order's chargeurl instead of the socket used by every
        // other request in this file.
        m_netServer.SendHttpTo(node.chargeurl, chargeserver_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_chargeserver_s2c(object msg)
    {
        chargeserver_s2c.Data sMsg = (chargeserver_s2c.Data)msg;
        if (sMsg.result == 0)
        {
            // On result 0 the order is removed locally. Any existing poll timer is removed before
            // a new one is added, so only one repeating poll runs at a time.
            AccountInfoMgr.Instance().DelOrder(sMsg.orderid);
            if(m_nIsChargeOkTimer != 0) { Timer.Instance().RemoveTimer(m_nIsChargeOkTimer); m_nIsChargeOkTimer = 0; }
            // 成功以后再轮询
            m_nIsChargeOkTimer = Timer.Instance().AddTimer(1.0f, true, delegate
            {
                // Every 1.0 s, for a timer of type eTimerType_InHall, RequestIsChargeOK is sent.
                // Nothing in this file removes the timer except the next success reply.
                RequestIsChargeOK();
            }, eTimerType.eTimerType_InHall);
        }
        else
        {
            // On failure the result code is reported to ThirdInterFace as text and the wait panel
            // is hidden.
            ThirdInterFace.Instance().SetChargeFail(sMsg.orderid, sMsg.result.ToString());
            QueryWaitPanel.Instance().SetEnable(false);
        }

        
    }

    public void RequestIsChargeOK()
    {
        ischarge_ok_c2s.Data sMsg = MessageSender.Ischarge_ok_c2s_data;
        // The query has no fields of its own; it only asks for the charge state.
        m_netServer.Send(ischarge_ok_c2s.MSGID, sMsg.ToBytes());
    }

    // 个人相册
    public void RequestPlayerPicture(ulong uPlayerID)
    {
        view_picture_c2s.Data sMsg = MessageSender.View_picture_c2s_data;
        sMsg.viewroleid = uPlayerID;
        m_netServer.Send(view_picture_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_view_picture_s2c(object msg)
    {
        view_picture_s2c.Data sMsg = (view_picture_s2c.Data)msg;
        List<PhotoInfo> listPicture = GetPhotoInfoList(sMsg.picts);
        // The list goes to whichever owner matches viewroleid: the own account first, then the
        // rank-person view. If neither matches, the list is discarded.
        if (sMsg.viewroleid == AccountInfoMgr.Instance().PlayerID)
        {
            AccountInfoMgr.Instance().ListPicture = listPicture;
            PersonPhotoPanel.Instance().Refresh();
        }
        else if (sMsg.viewroleid == RankPersonInfoMgr.Instance().PlayerID)
        {
            RankPersonInfoMgr.Instance().ListPicture = listPicture;
            RankPersonPhotoPanel.Instance().Refresh();
        }
    }

    void handle_init_picture_s2c(object msg)
    {
        init_picture_s2c.Data sMsg = (init_picture_s2c.Data)msg;
        // Replaces the account's photo list with the converted server list.
        AccountInfoMgr.Instance().ListPicture = GetPhotoInfoList(sMsg.picts);
    }

    public void AddPicture(string strName)
    {
        add_picture_c2s.Data sMsg = MessageSender.Add_picture_c2s_data;
        sMsg.name = strName;
        m_netServer.Send(add_picture_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_add_picture_s2c(object msg)
    {
        add_picture_s2c.Data sMsg = (add_picture_s2c.Data)msg;
        List<PhotoInfo> listPicture = AccountInfoMgr.Instance().ListPicture;
        // Matches by photo name. A name not yet present is inserted at the front of the list.
        PhotoInfo info = listPicture.Find(p => p.m_strPhotoName == sMsg.pict.name);
        if (info == null)
        {
            info = new PhotoInfo();
            info.m_strPhotoName = sMsg.pict.name;
            listPicture.Insert(0, info);
        }
        // The server's state is applied, and m_fPercentage is set to 1 for both new and existing
        // entries.
        info.m_photoState = (ePhotoState)sMsg.pict.state;
        info.m_fPercentage = 1;
        PersonPhotoPanel.Instance().Refresh();
    }

    public void DelPicture(string strName, int nPlatID)
    {
        del_picture_c2s.Data sMsg = MessageSender.Del_picture_c2s_data;
        sMsg.name = strName;
        // nPlatID is cast to ushort, so values outside 0 to 65535 wrap.
        sMsg.platid = (ushort)nPlatID;
        m_netServer.Send(del_picture_c2s.MSGID, sMsg.ToBytes());
    }

    void handle_del_picture_s2c(object msg)
    {
        // Only the panel is refreshed. The photo list itself is not changed here.
        PersonPhotoPanel.Instance().Refresh();
    }

    List<PhotoInfo> GetPhotoInfoList(List<pictstate> listPict)
    {
        // Each pictstate becomes a PhotoInfo with its name and state cast to ePhotoState, in
        // received order. m_fPercentage is left unset.
        List<PhotoInfo> listPicture = new List<PhotoInfo>();
        for (int i = 0; i < listPict.Count; i++)
        {
            PhotoInfo info = new PhotoInfo();
            info.m_strPhotoName = listPict[i].name;
            info.m_photoState = (ePhotoState)listPict[i].state;
            listPicture.Add(info);
        }
        return listPicture;
    }
    #endregion
}
