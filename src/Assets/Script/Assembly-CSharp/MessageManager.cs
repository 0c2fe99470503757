/*
 * Keeps one table that maps each 16-bit message id to a single protocol object, and lets other
 * code look those objects up or attach and detach receive callbacks on them. The table is filled
 * once when the component wakes. Awake publishes the component as the static instance, builds the
 * table through init_msg and only then raises IsInitOver, so code that reads the flag as true can
 * count on every entry being present. GetMsg, RegisterListener and UnRegisterListener all read the
 * same dictionary and reach the same protocol objects, so a listener added through one path is
 * seen by anything that later fetches that object by id. Each frame, Update calls the Update of
 * LuaFramework.NetworkManager's instance, so that call runs only while this component is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

/// <summary>
/// A MonoBehaviour, so Unity creates it and drives Awake and Update; it must sit on an active
/// GameObject for the table to exist and for the per-frame network call to run. Each Awake
/// overwrites the static reference, so with two copies in a scene Instance() returns whichever woke
/// last.
/// </summary>
public class MessageManager : MonoBehaviour
{
    /// <summary>
    /// Keyed by each message class's MSGID, with one long-lived object per id as the value. Because
    /// Dictionary.Add throws on a repeated key, every MSGID placed here must be unique. Nothing in
    /// this class adds entries outside init_msg, which only Awake calls, and OnDestory is the only
    /// place that empties the table.
    /// </summary>
    private Dictionary<ushort, IProtocol> _allMsg = new Dictionary<ushort, IProtocol>();

    /// <summary>
    /// Becomes true only after init_msg returns without throwing. If any Add throws, Awake stops
    /// before the assignment, so the flag stays false while _instance is already set. Nothing in
    /// this class sets it back to false, OnDestory included.
    /// </summary>
    public bool IsInitOver = false;

    /// <summary>
    /// Set in Awake and never cleared here, so it is null before the first Awake. After OnDestory
    /// runs it still points at this component, whose table is then empty.
    /// </summary>
    private static MessageManager _instance;
    
    /// <summary>
    /// Returns the static reference without creating anything. A caller that runs before this
    /// component's Awake, for example from another object's Awake, can get null, because Unity does
    /// not fix the Awake order between objects unless a script execution order is set.
    /// </summary>
    public static MessageManager Instance()
    {
        return _instance;
    }

    void Start()
    {

    }

    /// <summary>
    /// Unity calls this once per frame while the component is enabled, so disabling or destroying
    /// this component also stops the forwarded call. NetworkManager's Instance() is fetched anew
    /// each frame, and its result is used without a null check.
    /// </summary>
    void Update()
    {
        LuaFramework.NetworkManager.Instance().Update();
    }

    /// <summary>
    /// The order matters. _instance is set first, so Instance() already returns this component
    /// while the table is built. init_msg then fills the table, and IsInitOver is raised last, so
    /// the flag is never true over a partly filled table.
    /// </summary>
    void Awake()
    {
        _instance = this;
        init_msg();
        IsInitOver = true;
    }
    
    public void reset()
    {
    }

    /// <summary>
    /// Empties the shared table, so afterwards GetMsg gives null for every id and both listener
    /// methods do nothing. The protocol objects, and any listeners they hold, are only dropped from
    /// the table, not otherwise cleared here.
    /// </summary>
    public void OnDestory()
    {
        _allMsg.Clear();
    }

    /// <summary>
    /// Returns the shared object itself through p, not a copy, so state set on it is seen by every
    /// other holder of that id. For an id that no class in init_msg uses, TryGetValue sets p to
    /// null and raises no error, so callers must check p before use.
    /// </summary>
    public void GetMsg(UInt16 msgid, out IProtocol p)
    {
        _allMsg.TryGetValue(msgid, out p);
    }

    /// <summary>
    /// Attaches the callback by calling AddReciveListener on the protocol object registered for
    /// msgid. An id with no entry is ignored silently: no object is created and no exception is
    /// thrown, so a listener registered after OnDestory has emptied the table is simply lost.
    /// </summary>
    public void RegisterListener(UInt16 msgid, ProtocolDelegate listener)
    {
        IProtocol listeners = null;
        // The TryGetValue guard makes an unknown id a no-op, where the dictionary indexer would
        // throw KeyNotFoundException.
        if (_allMsg.TryGetValue(msgid, out listeners))
        {
            // The stored object holds the listener list; this class keeps no list of its own, so
            // it cannot tell which callbacks are attached to an id.
            listeners.AddReciveListener(listener);
        }
    }

    /// <summary>
    /// Mirrors RegisterListener: it removes through RemoveReciveListener on the same shared object,
    /// and an unknown id is again a silent no-op. What happens with a listener that was never
    /// added, or was added twice, is decided by that protocol object.
    /// </summary>
    public void UnRegisterListener(UInt16 msgid, ProtocolDelegate listener)
    {
        IProtocol listeners = null;
        if (_allMsg.TryGetValue(msgid, out listeners))
        {
            listeners.RemoveReciveListener(listener);
        }
    }

    void add_msg(UInt16 msgid, string msgname)
    {
    }

    /// <summary>
    /// Builds the full id-to-object table with one Add per server-to-client message class. Each
    /// object is created once here and reused for the component's lifetime. The key on each line is
    /// read from the same class that is instantiated, so a class and its key stay in step as long
    /// as both names on the line match. A repeated MSGID makes Add throw ArgumentException, which
    /// ends init_msg early, leaves all later entries missing and keeps IsInitOver false.
    /// </summary>
    void init_msg()
    {
        // Entry order has no effect on lookup, since only the key counts. A new message class can
        // go anywhere in this list, as long as its MSGID differs from every other one listed.
        _allMsg.Add(msg_class.secret_shop_s2c.MSGID, new msg_class.secret_shop_s2c());
        _allMsg.Add(msg_class.refresh_shop_s2c.MSGID, new msg_class.refresh_shop_s2c());
        _allMsg.Add(msg_class.secret_shop_buy_s2c.MSGID, new msg_class.secret_shop_buy_s2c());
        _allMsg.Add(msg_class.dday_charge_s2c.MSGID, new msg_class.dday_charge_s2c());
        _allMsg.Add(msg_class.get_dday_reward_s2c.MSGID, new msg_class.get_dday_reward_s2c());
        _allMsg.Add(msg_class.init_black_roles_s2c.MSGID, new msg_class.init_black_roles_s2c());
        _allMsg.Add(msg_class.add_black_role_s2c.MSGID, new msg_class.add_black_role_s2c());
        _allMsg.Add(msg_class.chat_item_s2c.MSGID, new msg_class.chat_item_s2c());
        _allMsg.Add(msg_class.del_black_role_s2c.MSGID, new msg_class.del_black_role_s2c());
        _allMsg.Add(msg_class.zhandui_match_start_s2c.MSGID, new msg_class.zhandui_match_start_s2c());
        _allMsg.Add(msg_class.zhandui_invite_answer_s2c.MSGID, new msg_class.zhandui_invite_answer_s2c());
        _allMsg.Add(msg_class.zhandui_newmem_apply_s2c.MSGID, new msg_class.zhandui_newmem_apply_s2c());
        _allMsg.Add(msg_class.zhandui_gameover_s2c.MSGID, new msg_class.zhandui_gameover_s2c());
        _allMsg.Add(msg_class.zhandui_match_chg_gamename_s2c.MSGID, new msg_class.zhandui_match_chg_gamename_s2c());
        _allMsg.Add(msg_class.zhandui_out_cooltime_s2c.MSGID, new msg_class.zhandui_out_cooltime_s2c());
        _allMsg.Add(msg_class.zhandui_match_newleader_s2c.MSGID, new msg_class.zhandui_match_newleader_s2c());
        _allMsg.Add(msg_class.zhandui_match_dissolve_s2c.MSGID, new msg_class.zhandui_match_dissolve_s2c());
        _allMsg.Add(msg_class.zhandui_match_out_waiting_s2c.MSGID, new msg_class.zhandui_match_out_waiting_s2c());
        _allMsg.Add(msg_class.zhandui_match_invite_s2c.MSGID, new msg_class.zhandui_match_invite_s2c());
        _allMsg.Add(msg_class.zhandui_match_tell_invite_s2c.MSGID, new msg_class.zhandui_match_tell_invite_s2c());
        _allMsg.Add(msg_class.zhandui_match_add_role_s2c.MSGID, new msg_class.zhandui_match_add_role_s2c());
        _allMsg.Add(msg_class.zhandui_match_waiting_s2c.MSGID, new msg_class.zhandui_match_waiting_s2c());
        _allMsg.Add(msg_class.zhandui_match_kickrole_s2c.MSGID, new msg_class.zhandui_match_kickrole_s2c());
        _allMsg.Add(msg_class.zhandui_match_s2c.MSGID, new msg_class.zhandui_match_s2c());
        _allMsg.Add(msg_class.zhandui_out_match_s2c.MSGID, new msg_class.zhandui_out_match_s2c());
        _allMsg.Add(msg_class.init_zhandui_s2c.MSGID, new msg_class.init_zhandui_s2c());
        _allMsg.Add(msg_class.zhandui_cancle_attention_s2c.MSGID, new msg_class.zhandui_cancle_attention_s2c());
        _allMsg.Add(msg_class.zhandui_rank_s2c.MSGID, new msg_class.zhandui_rank_s2c());
        _allMsg.Add(msg_class.zhandui_hfirst_rank_s2c.MSGID, new msg_class.zhandui_hfirst_rank_s2c());
        _allMsg.Add(msg_class.zhandui_match_start_room_s2c.MSGID, new msg_class.zhandui_match_start_room_s2c());
        _allMsg.Add(msg_class.zhandui_create_s2c.MSGID, new msg_class.zhandui_create_s2c());
        _allMsg.Add(msg_class.zhandui_info_s2c.MSGID, new msg_class.zhandui_info_s2c());
        _allMsg.Add(msg_class.zhandui_chgicon_s2c.MSGID, new msg_class.zhandui_chgicon_s2c());
        _allMsg.Add(msg_class.zhandui_chgnotice_s2c.MSGID, new msg_class.zhandui_chgnotice_s2c());
        _allMsg.Add(msg_class.zhandui_members_s2c.MSGID, new msg_class.zhandui_members_s2c());
        _allMsg.Add(msg_class.zhandui_new_members_s2c.MSGID, new msg_class.zhandui_new_members_s2c());
        _allMsg.Add(msg_class.zhandui_newmember_permit_s2c.MSGID, new msg_class.zhandui_newmember_permit_s2c());
        _allMsg.Add(msg_class.zhandui_newmember_refuse_s2c.MSGID, new msg_class.zhandui_newmember_refuse_s2c());
        _allMsg.Add(msg_class.zhandui_notice_recruit_s2c.MSGID, new msg_class.zhandui_notice_recruit_s2c());
        _allMsg.Add(msg_class.zhandui_chgleader_s2c.MSGID, new msg_class.zhandui_chgleader_s2c());
        _allMsg.Add(msg_class.zhandui_newleader_s2c.MSGID, new msg_class.zhandui_newleader_s2c());
        _allMsg.Add(msg_class.zhandui_kick_member_s2c.MSGID, new msg_class.zhandui_kick_member_s2c());
        _allMsg.Add(msg_class.zhandui_invite_notice_s2c.MSGID, new msg_class.zhandui_invite_notice_s2c());
        _allMsg.Add(msg_class.zhandui_invite_refuse_s2c.MSGID, new msg_class.zhandui_invite_refuse_s2c());
        _allMsg.Add(msg_class.zhandui_invite_agree_s2c.MSGID, new msg_class.zhandui_invite_agree_s2c());
        _allMsg.Add(msg_class.zhandui_honor_s2c.MSGID, new msg_class.zhandui_honor_s2c());
        _allMsg.Add(msg_class.zhandui_view_s2c.MSGID, new msg_class.zhandui_view_s2c());
        _allMsg.Add(msg_class.zhandui_attention_s2c.MSGID, new msg_class.zhandui_attention_s2c());
        _allMsg.Add(msg_class.zhandui_out_s2c.MSGID, new msg_class.zhandui_out_s2c());
        _allMsg.Add(msg_class.zhandui_attentions_s2c.MSGID, new msg_class.zhandui_attentions_s2c());
        _allMsg.Add(msg_class.zhandui_list_s2c.MSGID, new msg_class.zhandui_list_s2c());
        _allMsg.Add(msg_class.zhandui_applyadd_s2c.MSGID, new msg_class.zhandui_applyadd_s2c());
        _allMsg.Add(msg_class.get_roleicons_s2c.MSGID, new msg_class.get_roleicons_s2c());
        _allMsg.Add(msg_class.regist_chat_s2c.MSGID, new msg_class.regist_chat_s2c());
        _allMsg.Add(msg_class.init_luck_lottery_s2c.MSGID, new msg_class.init_luck_lottery_s2c());
        _allMsg.Add(msg_class.luck_lottery_s2c.MSGID, new msg_class.luck_lottery_s2c());
        _allMsg.Add(msg_class.update_luck_lottery_s2c.MSGID, new msg_class.update_luck_lottery_s2c());
        _allMsg.Add(msg_class.init_chargeact_s2c.MSGID, new msg_class.init_chargeact_s2c());
        _allMsg.Add(msg_class.chargeact_reward_s2c.MSGID, new msg_class.chargeact_reward_s2c());
        _allMsg.Add(msg_class.up_chargegold_s2c.MSGID, new msg_class.up_chargegold_s2c());
        _allMsg.Add(msg_class.fireskill_s2c.MSGID, new msg_class.fireskill_s2c());
        _allMsg.Add(msg_class.thunderskill_s2c.MSGID, new msg_class.thunderskill_s2c());
        _allMsg.Add(msg_class.add_ballbuff_s2c.MSGID, new msg_class.add_ballbuff_s2c());
        _allMsg.Add(msg_class.del_ballbuff_s2c.MSGID, new msg_class.del_ballbuff_s2c());
        _allMsg.Add(msg_class.init_daysign_s2c.MSGID, new msg_class.init_daysign_s2c());
        _allMsg.Add(msg_class.daysign_s2c.MSGID, new msg_class.daysign_s2c());
        _allMsg.Add(msg_class.init_wish_s2c.MSGID, new msg_class.init_wish_s2c());
        _allMsg.Add(msg_class.get_wish_s2c.MSGID, new msg_class.get_wish_s2c());
        _allMsg.Add(msg_class.select_wish_s2c.MSGID, new msg_class.select_wish_s2c());
        _allMsg.Add(msg_class.refresh_wishs_s2c.MSGID, new msg_class.refresh_wishs_s2c());
        _allMsg.Add(msg_class.init_quest_s2c.MSGID, new msg_class.init_quest_s2c());
        _allMsg.Add(msg_class.update_quest_s2c.MSGID, new msg_class.update_quest_s2c());
        _allMsg.Add(msg_class.get_quest_reward_s2c.MSGID, new msg_class.get_quest_reward_s2c());
        _allMsg.Add(msg_class.fireworks_s2c.MSGID, new msg_class.fireworks_s2c());
        _allMsg.Add(msg_class.init_friendly_act_s2c.MSGID, new msg_class.init_friendly_act_s2c());
        _allMsg.Add(msg_class.items_rewards_s2c.MSGID, new msg_class.items_rewards_s2c());
        _allMsg.Add(msg_class.init_sevenland_s2c.MSGID, new msg_class.init_sevenland_s2c());
        _allMsg.Add(msg_class.sevenland_reward_s2c.MSGID, new msg_class.sevenland_reward_s2c());
        _allMsg.Add(msg_class.sevenland_resign_s2c.MSGID, new msg_class.sevenland_resign_s2c());
        _allMsg.Add(msg_class.watch_leave_room_s2c.MSGID, new msg_class.watch_leave_room_s2c());
        _allMsg.Add(msg_class.set_config_s2c.MSGID, new msg_class.set_config_s2c());
        _allMsg.Add(msg_class.get_config_s2c.MSGID, new msg_class.get_config_s2c());
        _allMsg.Add(msg_class.broadcast_send_gift_s2c.MSGID, new msg_class.broadcast_send_gift_s2c());
        _allMsg.Add(msg_class.watch_become_gamer_s2c.MSGID, new msg_class.watch_become_gamer_s2c());
        _allMsg.Add(msg_class.watch_send_gift_s2c.MSGID, new msg_class.watch_send_gift_s2c());
        _allMsg.Add(msg_class.ask_ingame_s2c.MSGID, new msg_class.ask_ingame_s2c());
        _allMsg.Add(msg_class.watch_join_room_s2c.MSGID, new msg_class.watch_join_room_s2c());
        _allMsg.Add(msg_class.watch_room_init_s2c.MSGID, new msg_class.watch_room_init_s2c());
        _allMsg.Add(msg_class.update_watch_rolenums_s2c.MSGID, new msg_class.update_watch_rolenums_s2c());
        _allMsg.Add(msg_class.watch_chat_s2c.MSGID, new msg_class.watch_chat_s2c());
        _allMsg.Add(msg_class.watch_voice_s2c.MSGID, new msg_class.watch_voice_s2c());
        _allMsg.Add(msg_class.watch_gift_s2c.MSGID, new msg_class.watch_gift_s2c());
        _allMsg.Add(msg_class.watch_role_die_s2c.MSGID, new msg_class.watch_role_die_s2c());
        _allMsg.Add(msg_class.charge_monthcard_s2c.MSGID, new msg_class.charge_monthcard_s2c());
        _allMsg.Add(msg_class.init_monthcard_s2c.MSGID, new msg_class.init_monthcard_s2c());
        _allMsg.Add(msg_class.monthcard_reward_s2c.MSGID, new msg_class.monthcard_reward_s2c());
        _allMsg.Add(msg_class.use_emoji_s2c.MSGID, new msg_class.use_emoji_s2c());
        _allMsg.Add(msg_class.init_picture_s2c.MSGID, new msg_class.init_picture_s2c());
        _allMsg.Add(msg_class.add_picture_s2c.MSGID, new msg_class.add_picture_s2c());
        _allMsg.Add(msg_class.del_picture_s2c.MSGID, new msg_class.del_picture_s2c());
        _allMsg.Add(msg_class.view_picture_s2c.MSGID, new msg_class.view_picture_s2c());
        _allMsg.Add(msg_class.send_gift_s2c.MSGID, new msg_class.send_gift_s2c());
        _allMsg.Add(msg_class.charm_info_s2c.MSGID, new msg_class.charm_info_s2c());
        _allMsg.Add(msg_class.charm_rank_s2c.MSGID, new msg_class.charm_rank_s2c());
        _allMsg.Add(msg_class.charm_first_rank_s2c.MSGID, new msg_class.charm_first_rank_s2c());
        _allMsg.Add(msg_class.charm_third_rank_s2c.MSGID, new msg_class.charm_third_rank_s2c());
        _allMsg.Add(msg_class.gift_list_s2c.MSGID, new msg_class.gift_list_s2c());
        _allMsg.Add(msg_class.receive_gift_s2c.MSGID, new msg_class.receive_gift_s2c());
        _allMsg.Add(msg_class.friendly_reward_s2c.MSGID, new msg_class.friendly_reward_s2c());
        _allMsg.Add(msg_class.get_friendly_reward_s2c.MSGID, new msg_class.get_friendly_reward_s2c());
        _allMsg.Add(msg_class.update_friendly_s2c.MSGID, new msg_class.update_friendly_s2c());
        _allMsg.Add(msg_class.week_rank_update_s2c.MSGID, new msg_class.week_rank_update_s2c());
        _allMsg.Add(msg_class.get_message_s2c.MSGID, new msg_class.get_message_s2c());
        _allMsg.Add(msg_class.write_message_s2c.MSGID, new msg_class.write_message_s2c());
        _allMsg.Add(msg_class.reply_message_s2c.MSGID, new msg_class.reply_message_s2c());
        _allMsg.Add(msg_class.like_message_s2c.MSGID, new msg_class.like_message_s2c());
        _allMsg.Add(msg_class.del_message_s2c.MSGID, new msg_class.del_message_s2c());
        _allMsg.Add(msg_class.set_black_s2c.MSGID, new msg_class.set_black_s2c());
        _allMsg.Add(msg_class.del_all_message_s2c.MSGID, new msg_class.del_all_message_s2c());
        _allMsg.Add(msg_class.complaint_message_s2c.MSGID, new msg_class.complaint_message_s2c());
        _allMsg.Add(msg_class.replay_notice_s2c.MSGID, new msg_class.replay_notice_s2c());
        _allMsg.Add(msg_class.replay_panel_s2c.MSGID, new msg_class.replay_panel_s2c());
        _allMsg.Add(msg_class.write_message_notice_s2c.MSGID, new msg_class.write_message_notice_s2c());
        _allMsg.Add(msg_class.init_message_notice_s2c.MSGID, new msg_class.init_message_notice_s2c());
        // Both names on a line must refer to the same class. Pairing the MSGID of one class with
        // an instance of another would route that id's listeners and data to the wrong object, and
        // the other class's own id would then be missing or duplicated.
        _allMsg.Add(msg_class.init_team_s2c.MSGID, new msg_class.init_team_s2c());
        _allMsg.Add(msg_class.team_notice_add_s2c.MSGID, new msg_class.team_notice_add_s2c());
        _allMsg.Add(msg_class.team_ask_request_s2c.MSGID, new msg_class.team_ask_request_s2c());
        _allMsg.Add(msg_class.team_request_add_s2c.MSGID, new msg_class.team_request_add_s2c());
        _allMsg.Add(msg_class.team_request_out_s2c.MSGID, new msg_class.team_request_out_s2c());
        _allMsg.Add(msg_class.team_request_other_out_s2c.MSGID, new msg_class.team_request_other_out_s2c());
        _allMsg.Add(msg_class.team_leader_out_s2c.MSGID, new msg_class.team_leader_out_s2c());
        _allMsg.Add(msg_class.team_join_game_s2c.MSGID, new msg_class.team_join_game_s2c());
        _allMsg.Add(msg_class.team_kick_role_s2c.MSGID, new msg_class.team_kick_role_s2c());
        _allMsg.Add(msg_class.team_kick_other_s2c.MSGID, new msg_class.team_kick_other_s2c());
        _allMsg.Add(msg_class.team_chginfo_s2c.MSGID, new msg_class.team_chginfo_s2c());
        _allMsg.Add(msg_class.broadcast_bighb_s2c.MSGID, new msg_class.broadcast_bighb_s2c());
        _allMsg.Add(msg_class.surprise_move_s2c.MSGID, new msg_class.surprise_move_s2c());
        _allMsg.Add(msg_class.exchange_hbb_news_s2c.MSGID, new msg_class.exchange_hbb_news_s2c());
        _allMsg.Add(msg_class.share_web_s2c.MSGID, new msg_class.share_web_s2c());
        _allMsg.Add(msg_class.share_web_ok_s2c.MSGID, new msg_class.share_web_ok_s2c());
        _allMsg.Add(msg_class.new_grade_match_s2c.MSGID, new msg_class.new_grade_match_s2c());
        _allMsg.Add(msg_class.view_grade_match_s2c.MSGID, new msg_class.view_grade_match_s2c());
        _allMsg.Add(msg_class.follow_join_room_s2c.MSGID, new msg_class.follow_join_room_s2c());
        _allMsg.Add(msg_class.exchange_hb_s2c.MSGID, new msg_class.exchange_hb_s2c());
        _allMsg.Add(msg_class.exchange_hb_log_s2c.MSGID, new msg_class.exchange_hb_log_s2c());
        _allMsg.Add(msg_class.del_attention_s2c.MSGID, new msg_class.del_attention_s2c());
        _allMsg.Add(msg_class.attention_s2c.MSGID, new msg_class.attention_s2c());
        _allMsg.Add(msg_class.attention_list_s2c.MSGID, new msg_class.attention_list_s2c());
        _allMsg.Add(msg_class.fans_list_s2c.MSGID, new msg_class.fans_list_s2c());
        _allMsg.Add(msg_class.find_attention_s2c.MSGID, new msg_class.find_attention_s2c());
        _allMsg.Add(msg_class.update_attention_s2c.MSGID, new msg_class.update_attention_s2c());
        _allMsg.Add(msg_class.update_fans_s2c.MSGID, new msg_class.update_fans_s2c());
        _allMsg.Add(msg_class.add_fans_s2c.MSGID, new msg_class.add_fans_s2c());
        _allMsg.Add(msg_class.init_mall_s2c.MSGID, new msg_class.init_mall_s2c());
        _allMsg.Add(msg_class.buymall_id_s2c.MSGID, new msg_class.buymall_id_s2c());
        _allMsg.Add(msg_class.moneywar_time_s2c.MSGID, new msg_class.moneywar_time_s2c());
        _allMsg.Add(msg_class.over_athletics_s2c.MSGID, new msg_class.over_athletics_s2c());
        _allMsg.Add(msg_class.open_hongbao_s2c.MSGID, new msg_class.open_hongbao_s2c());
        _allMsg.Add(msg_class.over_athletics_5s_s2c.MSGID, new msg_class.over_athletics_5s_s2c());
        _allMsg.Add(msg_class.add_buff_s2c.MSGID, new msg_class.add_buff_s2c());
        _allMsg.Add(msg_class.del_buff_s2c.MSGID, new msg_class.del_buff_s2c());
        _allMsg.Add(msg_class.view_role_s2c.MSGID, new msg_class.view_role_s2c());
        _allMsg.Add(msg_class.rank_grade_s2c.MSGID, new msg_class.rank_grade_s2c());
        _allMsg.Add(msg_class.rank_eatnum_s2c.MSGID, new msg_class.rank_eatnum_s2c());
        _allMsg.Add(msg_class.update_ranknum_s2c.MSGID, new msg_class.update_ranknum_s2c());
        _allMsg.Add(msg_class.rank_face_beautiful_s2c.MSGID, new msg_class.rank_face_beautiful_s2c());
        _allMsg.Add(msg_class.use_cdkey_s2c.MSGID, new msg_class.use_cdkey_s2c());
        _allMsg.Add(msg_class.init_mail_s2c.MSGID, new msg_class.init_mail_s2c());
        _allMsg.Add(msg_class.op_mail_s2c.MSGID, new msg_class.op_mail_s2c());
        _allMsg.Add(msg_class.sync_mail_s2c.MSGID, new msg_class.sync_mail_s2c());
        _allMsg.Add(msg_class.broadcast_chat_s2c.MSGID, new msg_class.broadcast_chat_s2c());
        _allMsg.Add(msg_class.join_room_errorkey_s2c.MSGID, new msg_class.join_room_errorkey_s2c());
        _allMsg.Add(msg_class.out_room_s2c.MSGID, new msg_class.out_room_s2c());
        _allMsg.Add(msg_class.change_grade_s2c.MSGID, new msg_class.change_grade_s2c());
        _allMsg.Add(msg_class.charge_s2c.MSGID, new msg_class.charge_s2c());
        _allMsg.Add(msg_class.chargeserver_s2c.MSGID, new msg_class.chargeserver_s2c());
        _allMsg.Add(msg_class.ischarge_ok_s2c.MSGID, new msg_class.ischarge_ok_s2c());
        _allMsg.Add(msg_class.firstcharge_reward_s2c.MSGID, new msg_class.firstcharge_reward_s2c());
        _allMsg.Add(msg_class.skill_main_ball_s2c.MSGID, new msg_class.skill_main_ball_s2c());
        _allMsg.Add(msg_class.reset_passwd_s2c.MSGID, new msg_class.reset_passwd_s2c());
        _allMsg.Add(msg_class.regist_check_account_s2c.MSGID, new msg_class.regist_check_account_s2c());
        _allMsg.Add(msg_class.regist_account_s2c.MSGID, new msg_class.regist_account_s2c());
        _allMsg.Add(msg_class.change_passwd_s2c.MSGID, new msg_class.change_passwd_s2c());
        _allMsg.Add(msg_class.get_grade_score_s2c.MSGID, new msg_class.get_grade_score_s2c());
        _allMsg.Add(msg_class.get_all_gameresult_s2c.MSGID, new msg_class.get_all_gameresult_s2c());
        _allMsg.Add(msg_class.get_gameresult_s2c.MSGID, new msg_class.get_gameresult_s2c());
        _allMsg.Add(msg_class.get_gamedata_s2c.MSGID, new msg_class.get_gamedata_s2c());
        _allMsg.Add(msg_class.hiding_skill_s2c.MSGID, new msg_class.hiding_skill_s2c());
        _allMsg.Add(msg_class.skill_sing_s2c.MSGID, new msg_class.skill_sing_s2c());
        _allMsg.Add(msg_class.request_voice_chat_s2c.MSGID, new msg_class.request_voice_chat_s2c());
        _allMsg.Add(msg_class.init_clothes_s2c.MSGID, new msg_class.init_clothes_s2c());
        _allMsg.Add(msg_class.use_clothes_s2c.MSGID, new msg_class.use_clothes_s2c());
        _allMsg.Add(msg_class.add_clothes_s2c.MSGID, new msg_class.add_clothes_s2c());
        _allMsg.Add(msg_class.del_clothes_s2c.MSGID, new msg_class.del_clothes_s2c());
        _allMsg.Add(msg_class.evolution_s2c.MSGID, new msg_class.evolution_s2c());
        _allMsg.Add(msg_class.synthesis_s2c.MSGID, new msg_class.synthesis_s2c());
        _allMsg.Add(msg_class.equip_emoji_s2c.MSGID, new msg_class.equip_emoji_s2c());
        _allMsg.Add(msg_class.init_skin_s2c.MSGID, new msg_class.init_skin_s2c());
        _allMsg.Add(msg_class.use_skin_s2c.MSGID, new msg_class.use_skin_s2c());
        _allMsg.Add(msg_class.buy_skin_s2c.MSGID, new msg_class.buy_skin_s2c());
        _allMsg.Add(msg_class.add_skin_s2c.MSGID, new msg_class.add_skin_s2c());
        _allMsg.Add(msg_class.del_skin_s2c.MSGID, new msg_class.del_skin_s2c());
        _allMsg.Add(msg_class.up_timerskin_s2c.MSGID, new msg_class.up_timerskin_s2c());
        _allMsg.Add(msg_class.in_room_s2c.MSGID, new msg_class.in_room_s2c());
        _allMsg.Add(msg_class.client_offline_s2c.MSGID, new msg_class.client_offline_s2c());
        _allMsg.Add(msg_class.client_online_s2c.MSGID, new msg_class.client_online_s2c());
        _allMsg.Add(msg_class.voice_chat_s2c.MSGID, new msg_class.voice_chat_s2c());
        _allMsg.Add(msg_class.spit_bullet_s2c.MSGID, new msg_class.spit_bullet_s2c());
        _allMsg.Add(msg_class.before_merge_s2c.MSGID, new msg_class.before_merge_s2c());
        _allMsg.Add(msg_class.add_speed_skill_s2c.MSGID, new msg_class.add_speed_skill_s2c());
        _allMsg.Add(msg_class.eat_skinneedling_s2c.MSGID, new msg_class.eat_skinneedling_s2c());
        _allMsg.Add(msg_class.game_result_s2c.MSGID, new msg_class.game_result_s2c());
        _allMsg.Add(msg_class.merge_ball_s2c.MSGID, new msg_class.merge_ball_s2c());
        _allMsg.Add(msg_class.role_move_pos_s2c.MSGID, new msg_class.role_move_pos_s2c());
        _allMsg.Add(msg_class.frame_role_move_s2c.MSGID, new msg_class.frame_role_move_s2c());
        _allMsg.Add(msg_class.split_skill_s2c.MSGID, new msg_class.split_skill_s2c());
        _allMsg.Add(msg_class.spit_skill_s2c.MSGID, new msg_class.spit_skill_s2c());
        _allMsg.Add(msg_class.role_stop_move_s2c.MSGID, new msg_class.role_stop_move_s2c());
        _allMsg.Add(msg_class.eat_ball_s2c.MSGID, new msg_class.eat_ball_s2c());
        _allMsg.Add(msg_class.eat_more_balls_s2c.MSGID, new msg_class.eat_more_balls_s2c());
        _allMsg.Add(msg_class.die_s2c.MSGID, new msg_class.die_s2c());
        _allMsg.Add(msg_class.recover_life_s2c.MSGID, new msg_class.recover_life_s2c());
        _allMsg.Add(msg_class.create_element_s2c.MSGID, new msg_class.create_element_s2c());
        _allMsg.Add(msg_class.join_room_s2c.MSGID, new msg_class.join_room_s2c());
        _allMsg.Add(msg_class.get_room_data_s2c.MSGID, new msg_class.get_room_data_s2c());
        _allMsg.Add(msg_class.other_join_room_s2c.MSGID, new msg_class.other_join_room_s2c());
        _allMsg.Add(msg_class.leave_room_s2c.MSGID, new msg_class.leave_room_s2c());
        _allMsg.Add(msg_class.chat_s2c.MSGID, new msg_class.chat_s2c());
        _allMsg.Add(msg_class.init_items_s2c.MSGID, new msg_class.init_items_s2c());
        _allMsg.Add(msg_class.update_item_s2c.MSGID, new msg_class.update_item_s2c());
        _allMsg.Add(msg_class.init_box_s2c.MSGID, new msg_class.init_box_s2c());
        _allMsg.Add(msg_class.add_box_s2c.MSGID, new msg_class.add_box_s2c());
        _allMsg.Add(msg_class.del_box_s2c.MSGID, new msg_class.del_box_s2c());
        _allMsg.Add(msg_class.open_box_time_s2c.MSGID, new msg_class.open_box_time_s2c());
        _allMsg.Add(msg_class.open_box_s2c.MSGID, new msg_class.open_box_s2c());
        _allMsg.Add(msg_class.special_box_s2c.MSGID, new msg_class.special_box_s2c());
        // Login and session messages share this one table with in-game messages, so they become
        // available in the same Awake and are removed by the same OnDestory as every other id.
        _allMsg.Add(msg_class.role_login_auth_s2c.MSGID, new msg_class.role_login_auth_s2c());
        _allMsg.Add(msg_class.role_login_s2c.MSGID, new msg_class.role_login_s2c());
        _allMsg.Add(msg_class.role_join_game_s2c.MSGID, new msg_class.role_join_game_s2c());
        _allMsg.Add(msg_class.other_login_s2c.MSGID, new msg_class.other_login_s2c());
        _allMsg.Add(msg_class.login_queue_s2c.MSGID, new msg_class.login_queue_s2c());
        _allMsg.Add(msg_class.role_logout_s2c.MSGID, new msg_class.role_logout_s2c());
        _allMsg.Add(msg_class.init_role_s2c.MSGID, new msg_class.init_role_s2c());
        _allMsg.Add(msg_class.role_object_up_s2c.MSGID, new msg_class.role_object_up_s2c());
        _allMsg.Add(msg_class.notice_s2c.MSGID, new msg_class.notice_s2c());
        _allMsg.Add(msg_class.notice_value_s2c.MSGID, new msg_class.notice_value_s2c());
        _allMsg.Add(msg_class.server_version_s2c.MSGID, new msg_class.server_version_s2c());
        _allMsg.Add(msg_class.http_heart_beat_s2c.MSGID, new msg_class.http_heart_beat_s2c());
        _allMsg.Add(msg_class.heart_beat_s2c.MSGID, new msg_class.heart_beat_s2c());
        _allMsg.Add(msg_class.require_again_s2c.MSGID, new msg_class.require_again_s2c());
        _allMsg.Add(msg_class.game_serverlist_s2c.MSGID, new msg_class.game_serverlist_s2c());
        _allMsg.Add(msg_class.server_notice_s2c.MSGID, new msg_class.server_notice_s2c());
        // Last entry. A message class that appears nowhere in this method has no object in the
        // table, so GetMsg returns null for its id and listener calls for it do nothing.
        _allMsg.Add(msg_class.test_s2c.MSGID, new msg_class.test_s2c());
    }
}
