/*
 * Keeps one preallocated request object for each outgoing c2s message type and hands each one out
 * through a static read-only property, so callers fill in and send the same instance every time
 * instead of allocating a new one per send. All state sits in static fields that are created once
 * during static initialization, and an instance of the class adds nothing. The earlier properties,
 * up to and including Heart_beat_c2s_data, return their object untouched. Every later property
 * first overwrites the object's auth with NetworkManager.Instance().GetHttpAuth, called on that
 * object's own msgid. Because each read returns the same reference, values one caller writes stay
 * on the object until the next caller overwrites them.
 */
using LuaFramework;

/// <summary>
/// Every member that holds or returns data is static. Code therefore reaches each message object as
/// MessageSender.&lt;Name&gt;_c2s_data, and all users of the type share one set of objects.
/// Creating a MessageSender gives no extra state and no private copies.
/// </summary>
public class MessageSender
{
    /// <summary>
    /// Empty. No static field depends on it, so constructing an instance neither creates, resets
    /// nor replaces any of the cached message objects below.
    /// </summary>
    public MessageSender()
    {

    }
    /// <summary>
    /// Each field holds the only object its property will ever return. Static field initializers
    /// run in textual order, so the whole list is built top to bottom before the first property
    /// returns anything. The fields are private and nothing in the class assigns them again, so two
    /// reads of the same property always yield the same reference.
    /// </summary>
    static private msg_class.zhandui_join_c2s.Data m_zhandui_join_c2s_data = new msg_class.zhandui_join_c2s.Data();
    static private msg_class.thunderskill_c2s.Data m_thunderskill_c2s_data = new msg_class.thunderskill_c2s.Data();
    static private msg_class.fireskill_c2s.Data m_fireskill_c2s_data = new msg_class.fireskill_c2s.Data();
    static private msg_class.fireworks_c2s.Data m_fireworks_c2s_data = new msg_class.fireworks_c2s.Data();
    static private msg_class.watch_chat_c2s.Data m_watch_chat_c2s_data = new msg_class.watch_chat_c2s.Data();
    static private msg_class.watch_join_room_c2s.Data m_watch_join_room_c2s_data = new msg_class.watch_join_room_c2s.Data();
    static private msg_class.use_emoji_c2s.Data m_use_emoji_c2s_data = new msg_class.use_emoji_c2s.Data();
    static private msg_class.team_follow_join_c2s.Data m_team_follow_join_c2s_data = new msg_class.team_follow_join_c2s.Data();
    static private msg_class.aoi_c2s.Data m_aoi_c2s_data = new msg_class.aoi_c2s.Data();
    static private msg_class.eat_more_balls_c2s.Data m_eat_more_balls_c2s_data = new msg_class.eat_more_balls_c2s.Data();
    static private msg_class.follow_join_room_c2s.Data m_follow_join_room_c2s_data = new msg_class.follow_join_room_c2s.Data();
    static private msg_class.skill_main_ball_c2s.Data m_skill_main_ball_c2s_data = new msg_class.skill_main_ball_c2s.Data();
    static private msg_class.skill_sing_c2s.Data m_skill_sing_c2s_data = new msg_class.skill_sing_c2s.Data();
    static private msg_class.reconnet_room_c2s.Data m_reconnet_room_c2s_data = new msg_class.reconnet_room_c2s.Data();
    static private msg_class.hiding_skill_c2s.Data m_hiding_skill_c2s_data = new msg_class.hiding_skill_c2s.Data();
    static private msg_class.request_voice_chat_c2s.Data m_request_voice_chat_c2s_data = new msg_class.request_voice_chat_c2s.Data();
    static private msg_class.spit_bullet_c2s.Data m_spit_bullet_c2s_data = new msg_class.spit_bullet_c2s.Data();
    static private msg_class.before_merge_c2s.Data m_before_merge_c2s_data = new msg_class.before_merge_c2s.Data();
    static private msg_class.spit_skill_c2s.Data m_spit_skill_c2s_data = new msg_class.spit_skill_c2s.Data();
    static private msg_class.add_speed_skill_c2s.Data m_add_speed_skill_c2s_data = new msg_class.add_speed_skill_c2s.Data();
    static private msg_class.voice_chat_c2s.Data m_voice_chat_c2s_data = new msg_class.voice_chat_c2s.Data();
    static private msg_class.eat_skinneedling_c2s.Data m_eat_skinneedling_c2s_data = new msg_class.eat_skinneedling_c2s.Data();
    static private msg_class.merge_ball_c2s.Data m_merge_ball_c2s_data = new msg_class.merge_ball_c2s.Data();
    static private msg_class.role_move_pos_c2s.Data m_role_move_pos_c2s_data = new msg_class.role_move_pos_c2s.Data();
    static private msg_class.use_skill_c2s.Data m_use_skill_c2s_data = new msg_class.use_skill_c2s.Data();
    static private msg_class.recover_life_c2s.Data m_recover_life_c2s_data = new msg_class.recover_life_c2s.Data();
    static private msg_class.eat_ball_c2s.Data m_eat_ball_c2s_data = new msg_class.eat_ball_c2s.Data();
    static private msg_class.role_stop_move_c2s.Data m_role_stop_move_c2s_data = new msg_class.role_stop_move_c2s.Data();
    static private msg_class.get_room_data_c2s.Data m_get_room_data_c2s_data = new msg_class.get_room_data_c2s.Data();
    static private msg_class.leave_room_c2s.Data m_leave_room_c2s_data = new msg_class.leave_room_c2s.Data();
    static private msg_class.join_room_c2s.Data m_join_room_c2s_data = new msg_class.join_room_c2s.Data();
    /// <summary>
    /// The fields from the top of the list down to this one back the getters that return their
    /// object without touching auth.
    /// </summary>
    static private msg_class.heart_beat_c2s.Data m_heart_beat_c2s_data = new msg_class.heart_beat_c2s.Data();
    /// <summary>
    /// From here to the end of the list, each field backs a getter that writes auth into the object
    /// on every read. These objects are therefore changed by reads as well as by the callers' own
    /// writes.
    /// </summary>
    static private msg_class.secret_shop_buy_c2s.Data m_secret_shop_buy_c2s_data = new msg_class.secret_shop_buy_c2s.Data();
    static private msg_class.refresh_shop_c2s.Data m_refresh_shop_c2s_data = new msg_class.refresh_shop_c2s.Data();
    static private msg_class.secret_shop_c2s.Data m_secret_shop_c2s_data = new msg_class.secret_shop_c2s.Data();
    static private msg_class.get_dday_reward_c2s.Data m_get_dday_reward_c2s_data = new msg_class.get_dday_reward_c2s.Data();
    static private msg_class.dday_charge_c2s.Data m_dday_charge_c2s_data = new msg_class.dday_charge_c2s.Data();
    static private msg_class.del_black_role_c2s.Data m_del_black_role_c2s_data = new msg_class.del_black_role_c2s.Data();
    static private msg_class.add_black_role_c2s.Data m_add_black_role_c2s_data = new msg_class.add_black_role_c2s.Data();
    static private msg_class.zhandui_match_chg_gamename_c2s.Data m_zhandui_match_chg_gamename_c2s_data = new msg_class.zhandui_match_chg_gamename_c2s.Data();
    static private msg_class.zhandui_match_isline_c2s.Data m_zhandui_match_isline_c2s_data = new msg_class.zhandui_match_isline_c2s.Data();
    static private msg_class.zhandui_match_out_waiting_c2s.Data m_zhandui_match_out_waiting_c2s_data = new msg_class.zhandui_match_out_waiting_c2s.Data();
    static private msg_class.zhandui_match_start_c2s.Data m_zhandui_match_start_c2s_data = new msg_class.zhandui_match_start_c2s.Data();
    static private msg_class.zhandui_match_answer_invite_c2s.Data m_zhandui_match_answer_invite_c2s_data = new msg_class.zhandui_match_answer_invite_c2s.Data();
    static private msg_class.zhandui_match_invite_c2s.Data m_zhandui_match_invite_c2s_data = new msg_class.zhandui_match_invite_c2s.Data();
    static private msg_class.zhandui_match_kickrole_c2s.Data m_zhandui_match_kickrole_c2s_data = new msg_class.zhandui_match_kickrole_c2s.Data();
    static private msg_class.zhandui_out_match_c2s.Data m_zhandui_out_match_c2s_data = new msg_class.zhandui_out_match_c2s.Data();
    static private msg_class.zhandui_match_c2s.Data m_zhandui_match_c2s_data = new msg_class.zhandui_match_c2s.Data();
    static private msg_class.zhandui_cancle_attention_c2s.Data m_zhandui_cancle_attention_c2s_data = new msg_class.zhandui_cancle_attention_c2s.Data();
    static private msg_class.zhandui_hfirst_rank_c2s.Data m_zhandui_hfirst_rank_c2s_data = new msg_class.zhandui_hfirst_rank_c2s.Data();
    static private msg_class.zhandui_rank_c2s.Data m_zhandui_rank_c2s_data = new msg_class.zhandui_rank_c2s.Data();
    static private msg_class.zhandui_invite_answer_c2s.Data m_zhandui_invite_answer_c2s_data = new msg_class.zhandui_invite_answer_c2s.Data();
    static private msg_class.zhandui_applyadd_c2s.Data m_zhandui_applyadd_c2s_data = new msg_class.zhandui_applyadd_c2s.Data();
    static private msg_class.zhandui_list_c2s.Data m_zhandui_list_c2s_data = new msg_class.zhandui_list_c2s.Data();
    static private msg_class.zhandui_attentions_c2s.Data m_zhandui_attentions_c2s_data = new msg_class.zhandui_attentions_c2s.Data();
    static private msg_class.zhandui_out_c2s.Data m_zhandui_out_c2s_data = new msg_class.zhandui_out_c2s.Data();
    static private msg_class.zhandui_attention_c2s.Data m_zhandui_attention_c2s_data = new msg_class.zhandui_attention_c2s.Data();
    static private msg_class.zhandui_view_c2s.Data m_zhandui_view_c2s_data = new msg_class.zhandui_view_c2s.Data();
    static private msg_class.zhandui_honor_c2s.Data m_zhandui_honor_c2s_data = new msg_class.zhandui_honor_c2s.Data();
    static private msg_class.zhandui_invite_c2s.Data m_zhandui_invite_c2s_data = new msg_class.zhandui_invite_c2s.Data();
    static private msg_class.zhandui_kick_member_c2s.Data m_zhandui_kick_member_c2s_data = new msg_class.zhandui_kick_member_c2s.Data();
    static private msg_class.zhandui_chgleader_c2s.Data m_zhandui_chgleader_c2s_data = new msg_class.zhandui_chgleader_c2s.Data();
    static private msg_class.zhandui_notice_recruit_c2s.Data m_zhandui_notice_recruit_c2s_data = new msg_class.zhandui_notice_recruit_c2s.Data();
    static private msg_class.zhandui_newmember_refuse_c2s.Data m_zhandui_newmember_refuse_c2s_data = new msg_class.zhandui_newmember_refuse_c2s.Data();
    static private msg_class.zhandui_newmember_permit_c2s.Data m_zhandui_newmember_permit_c2s_data = new msg_class.zhandui_newmember_permit_c2s.Data();
    static private msg_class.zhandui_new_members_c2s.Data m_zhandui_new_members_c2s_data = new msg_class.zhandui_new_members_c2s.Data();
    static private msg_class.zhandui_members_c2s.Data m_zhandui_members_c2s_data = new msg_class.zhandui_members_c2s.Data();
    static private msg_class.zhandui_chgnotice_c2s.Data m_zhandui_chgnotice_c2s_data = new msg_class.zhandui_chgnotice_c2s.Data();
    static private msg_class.zhandui_chgicon_c2s.Data m_zhandui_chgicon_c2s_data = new msg_class.zhandui_chgicon_c2s.Data();
    static private msg_class.zhandui_info_c2s.Data m_zhandui_info_c2s_data = new msg_class.zhandui_info_c2s.Data();
    static private msg_class.zhandui_create_c2s.Data m_zhandui_create_c2s_data = new msg_class.zhandui_create_c2s.Data();
    static private msg_class.luck_lottery_c2s.Data m_luck_lottery_c2s_data = new msg_class.luck_lottery_c2s.Data();
    static private msg_class.chargeact_reward_c2s.Data m_chargeact_reward_c2s_data = new msg_class.chargeact_reward_c2s.Data();
    static private msg_class.daysign_c2s.Data m_daysign_c2s_data = new msg_class.daysign_c2s.Data();
    static private msg_class.refresh_wishs_c2s.Data m_refresh_wishs_c2s_data = new msg_class.refresh_wishs_c2s.Data();
    static private msg_class.select_wish_c2s.Data m_select_wish_c2s_data = new msg_class.select_wish_c2s.Data();
    static private msg_class.get_wish_c2s.Data m_get_wish_c2s_data = new msg_class.get_wish_c2s.Data();
    static private msg_class.get_quest_reward_c2s.Data m_get_quest_reward_c2s_data = new msg_class.get_quest_reward_c2s.Data();
    static private msg_class.sevenland_resign_c2s.Data m_sevenland_resign_c2s_data = new msg_class.sevenland_resign_c2s.Data();
    static private msg_class.sevenland_reward_c2s.Data m_sevenland_reward_c2s_data = new msg_class.sevenland_reward_c2s.Data();
    static private msg_class.watch_leave_room_c2s.Data m_watch_leave_room_c2s_data = new msg_class.watch_leave_room_c2s.Data();
    static private msg_class.get_config_c2s.Data m_get_config_c2s_data = new msg_class.get_config_c2s.Data();
    static private msg_class.set_config_c2s.Data m_set_config_c2s_data = new msg_class.set_config_c2s.Data();
    static private msg_class.watch_become_gamer_c2s.Data m_watch_become_gamer_c2s_data = new msg_class.watch_become_gamer_c2s.Data();
    static private msg_class.watch_send_gift_c2s.Data m_watch_send_gift_c2s_data = new msg_class.watch_send_gift_c2s.Data();
    static private msg_class.ask_ingame_c2s.Data m_ask_ingame_c2s_data = new msg_class.ask_ingame_c2s.Data();
    static private msg_class.monthcard_reward_c2s.Data m_monthcard_reward_c2s_data = new msg_class.monthcard_reward_c2s.Data();
    static private msg_class.view_picture_c2s.Data m_view_picture_c2s_data = new msg_class.view_picture_c2s.Data();
    static private msg_class.del_picture_c2s.Data m_del_picture_c2s_data = new msg_class.del_picture_c2s.Data();
    static private msg_class.add_picture_c2s.Data m_add_picture_c2s_data = new msg_class.add_picture_c2s.Data();
    static private msg_class.get_friendly_reward_c2s.Data m_get_friendly_reward_c2s_data = new msg_class.get_friendly_reward_c2s.Data();
    static private msg_class.friendly_reward_c2s.Data m_friendly_reward_c2s_data = new msg_class.friendly_reward_c2s.Data();
    static private msg_class.gift_list_c2s.Data m_gift_list_c2s_data = new msg_class.gift_list_c2s.Data();
    static private msg_class.charm_third_rank_c2s.Data m_charm_third_rank_c2s_data = new msg_class.charm_third_rank_c2s.Data();
    static private msg_class.charm_first_rank_c2s.Data m_charm_first_rank_c2s_data = new msg_class.charm_first_rank_c2s.Data();
    static private msg_class.charm_info_c2s.Data m_charm_info_c2s_data = new msg_class.charm_info_c2s.Data();
    static private msg_class.end_send_c2s.Data m_end_send_c2s_data = new msg_class.end_send_c2s.Data();
    static private msg_class.send_gift_c2s.Data m_send_gift_c2s_data = new msg_class.send_gift_c2s.Data();
    static private msg_class.before_send_c2s.Data m_before_send_c2s_data = new msg_class.before_send_c2s.Data();
    static private msg_class.replay_panel_c2s.Data m_replay_panel_c2s_data = new msg_class.replay_panel_c2s.Data();
    static private msg_class.complaint_message_c2s.Data m_complaint_message_c2s_data = new msg_class.complaint_message_c2s.Data();
    static private msg_class.write_message_c2s.Data m_write_message_c2s_data = new msg_class.write_message_c2s.Data();
    static private msg_class.del_all_message_c2s.Data m_del_all_message_c2s_data = new msg_class.del_all_message_c2s.Data();
    static private msg_class.set_black_c2s.Data m_set_black_c2s_data = new msg_class.set_black_c2s.Data();
    static private msg_class.del_message_c2s.Data m_del_message_c2s_data = new msg_class.del_message_c2s.Data();
    static private msg_class.like_message_c2s.Data m_like_message_c2s_data = new msg_class.like_message_c2s.Data();
    static private msg_class.reply_message_c2s.Data m_reply_message_c2s_data = new msg_class.reply_message_c2s.Data();
    static private msg_class.get_message_c2s.Data m_get_message_c2s_data = new msg_class.get_message_c2s.Data();
    static private msg_class.team_chginfo_c2s.Data m_team_chginfo_c2s_data = new msg_class.team_chginfo_c2s.Data();
    static private msg_class.team_kick_role_c2s.Data m_team_kick_role_c2s_data = new msg_class.team_kick_role_c2s.Data();
    static private msg_class.team_request_out_c2s.Data m_team_request_out_c2s_data = new msg_class.team_request_out_c2s.Data();
    static private msg_class.team_ask_notice_add_c2s.Data m_team_ask_notice_add_c2s_data = new msg_class.team_ask_notice_add_c2s.Data();
    static private msg_class.team_request_add_c2s.Data m_team_request_add_c2s_data = new msg_class.team_request_add_c2s.Data();
    static private msg_class.exchange_hb_log_c2s.Data m_exchange_hb_log_c2s_data = new msg_class.exchange_hb_log_c2s.Data();
    static private msg_class.exchange_hb_c2s.Data m_exchange_hb_c2s_data = new msg_class.exchange_hb_c2s.Data();
    static private msg_class.exchange_hbb_news_c2s.Data m_exchange_hbb_news_c2s_data = new msg_class.exchange_hbb_news_c2s.Data();
    static private msg_class.share_web_ok_c2s.Data m_share_web_ok_c2s_data = new msg_class.share_web_ok_c2s.Data();
    static private msg_class.share_web_c2s.Data m_share_web_c2s_data = new msg_class.share_web_c2s.Data();
    static private msg_class.del_attention_c2s.Data m_del_attention_c2s_data = new msg_class.del_attention_c2s.Data();
    static private msg_class.find_attention_c2s.Data m_find_attention_c2s_data = new msg_class.find_attention_c2s.Data();
    static private msg_class.fans_list_c2s.Data m_fans_list_c2s_data = new msg_class.fans_list_c2s.Data();
    static private msg_class.attention_list_c2s.Data m_attention_list_c2s_data = new msg_class.attention_list_c2s.Data();
    static private msg_class.attention_c2s.Data m_attention_c2s_data = new msg_class.attention_c2s.Data();
    static private msg_class.moneywar_time_c2s.Data m_moneywar_time_c2s_data = new msg_class.moneywar_time_c2s.Data();
    static private msg_class.buymall_id_c2s.Data m_buymall_id_c2s_data = new msg_class.buymall_id_c2s.Data();
    static private msg_class.view_role_c2s.Data m_view_role_c2s_data = new msg_class.view_role_c2s.Data();
    static private msg_class.get_rank_c2s.Data m_get_rank_c2s_data = new msg_class.get_rank_c2s.Data();
    static private msg_class.request_cdkey_c2s.Data m_request_cdkey_c2s_data = new msg_class.request_cdkey_c2s.Data();
    static private msg_class.use_cdkey_c2s.Data m_use_cdkey_c2s_data = new msg_class.use_cdkey_c2s.Data();
    static private msg_class.op_mail_c2s.Data m_op_mail_c2s_data = new msg_class.op_mail_c2s.Data();
    static private msg_class.firstcharge_reward_c2s.Data m_firstcharge_reward_c2s_data = new msg_class.firstcharge_reward_c2s.Data();
    static private msg_class.ischarge_ok_c2s.Data m_ischarge_ok_c2s_data = new msg_class.ischarge_ok_c2s.Data();
    static private msg_class.chargeserver_c2s.Data m_chargeserver_c2s_data = new msg_class.chargeserver_c2s.Data();
    static private msg_class.charge_c2s.Data m_charge_c2s_data = new msg_class.charge_c2s.Data();
    static private msg_class.equip_emoji_c2s.Data m_equip_emoji_c2s_data = new msg_class.equip_emoji_c2s.Data();
    static private msg_class.synthesis_c2s.Data m_synthesis_c2s_data = new msg_class.synthesis_c2s.Data();
    static private msg_class.evolution_c2s.Data m_evolution_c2s_data = new msg_class.evolution_c2s.Data();
    static private msg_class.use_clothes_c2s.Data m_use_clothes_c2s_data = new msg_class.use_clothes_c2s.Data();
    static private msg_class.buy_skin_c2s.Data m_buy_skin_c2s_data = new msg_class.buy_skin_c2s.Data();
    static private msg_class.use_skin_c2s.Data m_use_skin_c2s_data = new msg_class.use_skin_c2s.Data();
    static private msg_class.regist_chat_c2s.Data m_regist_chat_c2s_data = new msg_class.regist_chat_c2s.Data();
    static private msg_class.get_roleicons_c2s.Data m_get_roleicons_c2s_data = new msg_class.get_roleicons_c2s.Data();
    static private msg_class.chat_c2s.Data m_chat_c2s_data = new msg_class.chat_c2s.Data();
    static private msg_class.special_box_c2s.Data m_special_box_c2s_data = new msg_class.special_box_c2s.Data();
    static private msg_class.gold_open_c2s.Data m_gold_open_c2s_data = new msg_class.gold_open_c2s.Data();
    static private msg_class.open_box_time_c2s.Data m_open_box_time_c2s_data = new msg_class.open_box_time_c2s.Data();
    static private msg_class.open_box_c2s.Data m_open_box_c2s_data = new msg_class.open_box_c2s.Data();
    static private msg_class.view_grade_match_c2s.Data m_view_grade_match_c2s_data = new msg_class.view_grade_match_c2s.Data();
    static private msg_class.reset_passwd_c2s.Data m_reset_passwd_c2s_data = new msg_class.reset_passwd_c2s.Data();
    static private msg_class.request_smscode_c2s.Data m_request_smscode_c2s_data = new msg_class.request_smscode_c2s.Data();
    static private msg_class.out_room_c2s.Data m_out_room_c2s_data = new msg_class.out_room_c2s.Data();
    static private msg_class.change_passwd_c2s.Data m_change_passwd_c2s_data = new msg_class.change_passwd_c2s.Data();
    static private msg_class.regist_account_c2s.Data m_regist_account_c2s_data = new msg_class.regist_account_c2s.Data();
    static private msg_class.regist_check_account_c2s.Data m_regist_check_account_c2s_data = new msg_class.regist_check_account_c2s.Data();
    static private msg_class.update_roleinfo_c2s.Data m_update_roleinfo_c2s_data = new msg_class.update_roleinfo_c2s.Data();
    static private msg_class.get_grade_score_c2s.Data m_get_grade_score_c2s_data = new msg_class.get_grade_score_c2s.Data();
    static private msg_class.get_all_gameresult_c2s.Data m_get_all_gameresult_c2s_data = new msg_class.get_all_gameresult_c2s.Data();
    static private msg_class.get_gameresult_c2s.Data m_get_gameresult_c2s_data = new msg_class.get_gameresult_c2s.Data();
    static private msg_class.get_gamedata_c2s.Data m_get_gamedata_c2s_data = new msg_class.get_gamedata_c2s.Data();
    static private msg_class.set_signature_c2s.Data m_set_signature_c2s_data = new msg_class.set_signature_c2s.Data();
    static private msg_class.set_name_c2s.Data m_set_name_c2s_data = new msg_class.set_name_c2s.Data();
    static private msg_class.set_icon_c2s.Data m_set_icon_c2s_data = new msg_class.set_icon_c2s.Data();
    static private msg_class.disconnnet_room_c2s.Data m_disconnnet_room_c2s_data = new msg_class.disconnnet_room_c2s.Data();
    static private msg_class.role_logout_c2s.Data m_role_logout_c2s_data = new msg_class.role_logout_c2s.Data();
    static private msg_class.login_outqueque_c2s.Data m_login_outqueque_c2s_data = new msg_class.login_outqueque_c2s.Data();
    static private msg_class.role_join_game_c2s.Data m_role_join_game_c2s_data = new msg_class.role_join_game_c2s.Data();
    static private msg_class.role_login_c2s.Data m_role_login_c2s_data = new msg_class.role_login_c2s.Data();
    static private msg_class.role_login_auth_c2s.Data m_role_login_auth_c2s_data = new msg_class.role_login_auth_c2s.Data();
    static private msg_class.server_notice_c2s.Data m_server_notice_c2s_data = new msg_class.server_notice_c2s.Data();
    static private msg_class.require_again_c2s.Data m_require_again_c2s_data = new msg_class.require_again_c2s.Data();
    /// <summary>
    /// This is a different object, of a different message type, from m_heart_beat_c2s_data above.
    /// Of the two, only this one has its auth rewritten by its getter.
    /// </summary>
    static private msg_class.http_heart_beat_c2s.Data m_http_heart_beat_c2s_data = new msg_class.http_heart_beat_c2s.Data();
    static private msg_class.server_version_c2s.Data m_server_version_c2s_data = new msg_class.server_version_c2s.Data();
    static private msg_class.insert_notice_c2s.Data m_insert_notice_c2s_data = new msg_class.insert_notice_c2s.Data();
    static private msg_class.update_server_playernum_c2s.Data m_update_server_playernum_c2s_data = new msg_class.update_server_playernum_c2s.Data();
    static private msg_class.game_regist_charge_c2s.Data m_game_regist_charge_c2s_data = new msg_class.game_regist_charge_c2s.Data();
    static private msg_class.update_gate_center_c2s.Data m_update_gate_center_c2s_data = new msg_class.update_gate_center_c2s.Data();
    static private msg_class.gate_regist_center_c2s.Data m_gate_regist_center_c2s_data = new msg_class.gate_regist_center_c2s.Data();
    static private msg_class.server_gate_info_c2s.Data m_server_gate_info_c2s_data = new msg_class.server_gate_info_c2s.Data();
    static private msg_class.game_serverlist_c2s.Data m_game_serverlist_c2s_data = new msg_class.game_serverlist_c2s.Data();
    static private msg_class.http_test_c2s.Data m_http_test_c2s_data = new msg_class.http_test_c2s.Data();
    /// <summary>
    /// Last field. If any initializer in this list throws, the type's static initialization fails,
    /// and every later use of MessageSender throws TypeInitializationException, not only the
    /// property whose object failed to build.
    /// </summary>
    static private msg_class.test_c2s.Data m_test_c2s_data = new msg_class.test_c2s.Data();
    /// <summary>
    /// Returns the shared object with no side effect, so any field a previous caller set is still
    /// present. A caller that sends this message without assigning a field passes along whatever
    /// value the last user left in it.
    /// </summary>
    public static msg_class.zhandui_join_c2s.Data Zhandui_join_c2s_data
    {
        get
        {
            return m_zhandui_join_c2s_data;
        }
    }
    public static msg_class.thunderskill_c2s.Data Thunderskill_c2s_data
    {
        get
        {
            return m_thunderskill_c2s_data;
        }
    }
    public static msg_class.fireskill_c2s.Data Fireskill_c2s_data
    {
        get
        {
            return m_fireskill_c2s_data;
        }
    }
    public static msg_class.fireworks_c2s.Data Fireworks_c2s_data
    {
        get
        {
            return m_fireworks_c2s_data;
        }
    }
    /// <summary>
    /// Belongs to the plain-return group, like Watch_join_room_c2s_data. Watch_leave_room_c2s_data,
    /// Watch_become_gamer_c2s_data and Watch_send_gift_c2s_data further down all set auth when
    /// read. A sequence of watch messages therefore gets a freshly computed auth only on those
    /// later ones.
    /// </summary>
    public static msg_class.watch_chat_c2s.Data Watch_chat_c2s_data
    {
        get
        {
            return m_watch_chat_c2s_data;
        }
    }
    public static msg_class.watch_join_room_c2s.Data Watch_join_room_c2s_data
    {
        get
        {
            return m_watch_join_room_c2s_data;
        }
    }
    /// <summary>
    /// This getter does not refresh auth, but Equip_emoji_c2s_data does on each read. Moving a
    /// message from one group to the other changes whether its auth is recomputed at the moment it
    /// is fetched.
    /// </summary>
    public static msg_class.use_emoji_c2s.Data Use_emoji_c2s_data
    {
        get
        {
            return m_use_emoji_c2s_data;
        }
    }
    /// <summary>
    /// This is the only team_ message in the plain group. Team_chginfo_c2s_data through
    /// Team_request_add_c2s_data all rewrite auth when read.
    /// </summary>
    public static msg_class.team_follow_join_c2s.Data Team_follow_join_c2s_data
    {
        get
        {
            return m_team_follow_join_c2s_data;
        }
    }
    public static msg_class.aoi_c2s.Data Aoi_c2s_data
    {
        get
        {
            return m_aoi_c2s_data;
        }
    }
    public static msg_class.eat_more_balls_c2s.Data Eat_more_balls_c2s_data
    {
        get
        {
            return m_eat_more_balls_c2s_data;
        }
    }
    /// <summary>
    /// Getters in this group allocate nothing and call nothing. Reading one repeatedly costs the
    /// same as reading a static field.
    /// </summary>
    public static msg_class.follow_join_room_c2s.Data Follow_join_room_c2s_data
    {
        get
        {
            return m_follow_join_room_c2s_data;
        }
    }
    public static msg_class.skill_main_ball_c2s.Data Skill_main_ball_c2s_data
    {
        get
        {
            return m_skill_main_ball_c2s_data;
        }
    }
    public static msg_class.skill_sing_c2s.Data Skill_sing_c2s_data
    {
        get
        {
            return m_skill_sing_c2s_data;
        }
    }
    /// <summary>
    /// Returns plainly. The related Disconnnet_room_c2s_data further down is in the group that
    /// recomputes auth on each read.
    /// </summary>
    public static msg_class.reconnet_room_c2s.Data Reconnet_room_c2s_data
    {
        get
        {
            return m_reconnet_room_c2s_data;
        }
    }
    public static msg_class.hiding_skill_c2s.Data Hiding_skill_c2s_data
    {
        get
        {
            return m_hiding_skill_c2s_data;
        }
    }
    /// <summary>
    /// Both voice chat objects, this one and Voice_chat_c2s_data, return plainly. Chat_c2s_data and
    /// Regist_chat_c2s_data set auth before returning.
    /// </summary>
    public static msg_class.request_voice_chat_c2s.Data Request_voice_chat_c2s_data
    {
        get
        {
            return m_request_voice_chat_c2s_data;
        }
    }
    public static msg_class.spit_bullet_c2s.Data Spit_bullet_c2s_data
    {
        get
        {
            return m_spit_bullet_c2s_data;
        }
    }
    public static msg_class.before_merge_c2s.Data Before_merge_c2s_data
    {
        get
        {
            return m_before_merge_c2s_data;
        }
    }
    public static msg_class.spit_skill_c2s.Data Spit_skill_c2s_data
    {
        get
        {
            return m_spit_skill_c2s_data;
        }
    }
    public static msg_class.add_speed_skill_c2s.Data Add_speed_skill_c2s_data
    {
        get
        {
            return m_add_speed_skill_c2s_data;
        }
    }
    public static msg_class.voice_chat_c2s.Data Voice_chat_c2s_data
    {
        get
        {
            return m_voice_chat_c2s_data;
        }
    }
    public static msg_class.eat_skinneedling_c2s.Data Eat_skinneedling_c2s_data
    {
        get
        {
            return m_eat_skinneedling_c2s_data;
        }
    }
    public static msg_class.merge_ball_c2s.Data Merge_ball_c2s_data
    {
        get
        {
            return m_merge_ball_c2s_data;
        }
    }
    /// <summary>
    /// Every caller gets the same instance, so a reference kept from an earlier read sees every
    /// later write made through this property. The values that reference shows are not frozen at
    /// the moment it was obtained.
    /// </summary>
    public static msg_class.role_move_pos_c2s.Data Role_move_pos_c2s_data
    {
        get
        {
            return m_role_move_pos_c2s_data;
        }
    }
    public static msg_class.use_skill_c2s.Data Use_skill_c2s_data
    {
        get
        {
            return m_use_skill_c2s_data;
        }
    }
    public static msg_class.recover_life_c2s.Data Recover_life_c2s_data
    {
        get
        {
            return m_recover_life_c2s_data;
        }
    }
    public static msg_class.eat_ball_c2s.Data Eat_ball_c2s_data
    {
        get
        {
            return m_eat_ball_c2s_data;
        }
    }
    public static msg_class.role_stop_move_c2s.Data Role_stop_move_c2s_data
    {
        get
        {
            return m_role_stop_move_c2s_data;
        }
    }
    public static msg_class.get_room_data_c2s.Data Get_room_data_c2s_data
    {
        get
        {
            return m_get_room_data_c2s_data;
        }
    }
    /// <summary>
    /// Leave_room_c2s_data and Join_room_c2s_data both return plainly. Out_room_c2s_data, a
    /// separate message type further down, sets auth on read.
    /// </summary>
    public static msg_class.leave_room_c2s.Data Leave_room_c2s_data
    {
        get
        {
            return m_leave_room_c2s_data;
        }
    }
    public static msg_class.join_room_c2s.Data Join_room_c2s_data
    {
        get
        {
            return m_join_room_c2s_data;
        }
    }
    /// <summary>
    /// Last plain getter. Http_heart_beat_c2s_data below is a different message type, and its
    /// getter does call GetHttpAuth.
    /// </summary>
    public static msg_class.heart_beat_c2s.Data Heart_beat_c2s_data
    {
        get
        {
            return m_heart_beat_c2s_data;
        }
    }
    /// <summary>
    /// From here to the end, every getter does two things on each read. It calls
    /// NetworkManager.Instance().GetHttpAuth with the object's current msgid and stores the result
    /// in auth. It then returns the same shared object.
    /// </summary>
    public static msg_class.secret_shop_buy_c2s.Data Secret_shop_buy_c2s_data
    {
        get
        {
            // msgid is read from this object at the moment of the get, so its current value
            // decides the auth computed. If a caller changes msgid afterwards, auth still matches
            // the old msgid until the property is read again.
            m_secret_shop_buy_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_secret_shop_buy_c2s_data.msgid);
            // The return comes after the write, so the caller receives the object with auth
            // already refreshed for this read.
            return m_secret_shop_buy_c2s_data;
        }
    }
    /// <summary>
    /// Auth is written during the get. Code that reads the property once to fill in fields and
    /// again to send therefore calls GetHttpAuth twice, and the object carries the second result.
    /// Code that keeps the reference from the first read and sends that keeps the first result.
    /// </summary>
    public static msg_class.refresh_shop_c2s.Data Refresh_shop_c2s_data
    {
        get
        {
            m_refresh_shop_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_refresh_shop_c2s_data.msgid);
            return m_refresh_shop_c2s_data;
        }
    }
    /// <summary>
    /// If NetworkManager.Instance() throws or returns null, or GetHttpAuth throws, the exception
    /// leaves the getter before the assignment. Auth then keeps its value from the last successful
    /// read, and the caller gets no object at all, not even to set other fields.
    /// </summary>
    public static msg_class.secret_shop_c2s.Data Secret_shop_c2s_data
    {
        get
        {
            m_secret_shop_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_secret_shop_c2s_data.msgid);
            return m_secret_shop_c2s_data;
        }
    }
    /// <summary>
    /// The getter assigns auth unconditionally. Any auth a caller writes into this object by hand
    /// is lost the next time anyone reads the property.
    /// </summary>
    public static msg_class.get_dday_reward_c2s.Data Get_dday_reward_c2s_data
    {
        get
        {
            m_get_dday_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_dday_reward_c2s_data.msgid);
            return m_get_dday_reward_c2s_data;
        }
    }
    /// <summary>
    /// Even a read made only to inspect the object, such as logging it or checking one field, calls
    /// into NetworkManager and overwrites auth. Reads of these properties are never free of side
    /// effects.
    /// </summary>
    public static msg_class.dday_charge_c2s.Data Dday_charge_c2s_data
    {
        get
        {
            m_dday_charge_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_dday_charge_c2s_data.msgid);
            return m_dday_charge_c2s_data;
        }
    }
    /// <summary>
    /// GetHttpAuth receives only msgid, not the object. Through this call, the computed auth cannot
    /// depend on any of this message's other fields.
    /// </summary>
    public static msg_class.del_black_role_c2s.Data Del_black_role_c2s_data
    {
        get
        {
            m_del_black_role_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_del_black_role_c2s_data.msgid);
            return m_del_black_role_c2s_data;
        }
    }
    public static msg_class.add_black_role_c2s.Data Add_black_role_c2s_data
    {
        get
        {
            m_add_black_role_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_add_black_role_c2s_data.msgid);
            return m_add_black_role_c2s_data;
        }
    }
    /// <summary>
    /// Zhandui_join_c2s_data is the only zhandui message outside this group. From here through
    /// Zhandui_create_c2s_data, each read refreshes auth.
    /// </summary>
    public static msg_class.zhandui_match_chg_gamename_c2s.Data Zhandui_match_chg_gamename_c2s_data
    {
        get
        {
            m_zhandui_match_chg_gamename_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_chg_gamename_c2s_data.msgid);
            return m_zhandui_match_chg_gamename_c2s_data;
        }
    }
    public static msg_class.zhandui_match_isline_c2s.Data Zhandui_match_isline_c2s_data
    {
        get
        {
            m_zhandui_match_isline_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_isline_c2s_data.msgid);
            return m_zhandui_match_isline_c2s_data;
        }
    }
    public static msg_class.zhandui_match_out_waiting_c2s.Data Zhandui_match_out_waiting_c2s_data
    {
        get
        {
            m_zhandui_match_out_waiting_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_out_waiting_c2s_data.msgid);
            return m_zhandui_match_out_waiting_c2s_data;
        }
    }
    public static msg_class.zhandui_match_start_c2s.Data Zhandui_match_start_c2s_data
    {
        get
        {
            m_zhandui_match_start_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_start_c2s_data.msgid);
            return m_zhandui_match_start_c2s_data;
        }
    }
    public static msg_class.zhandui_match_answer_invite_c2s.Data Zhandui_match_answer_invite_c2s_data
    {
        get
        {
            m_zhandui_match_answer_invite_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_answer_invite_c2s_data.msgid);
            return m_zhandui_match_answer_invite_c2s_data;
        }
    }
    public static msg_class.zhandui_match_invite_c2s.Data Zhandui_match_invite_c2s_data
    {
        get
        {
            m_zhandui_match_invite_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_invite_c2s_data.msgid);
            return m_zhandui_match_invite_c2s_data;
        }
    }
    public static msg_class.zhandui_match_kickrole_c2s.Data Zhandui_match_kickrole_c2s_data
    {
        get
        {
            m_zhandui_match_kickrole_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_kickrole_c2s_data.msgid);
            return m_zhandui_match_kickrole_c2s_data;
        }
    }
    public static msg_class.zhandui_out_match_c2s.Data Zhandui_out_match_c2s_data
    {
        get
        {
            m_zhandui_out_match_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_out_match_c2s_data.msgid);
            return m_zhandui_out_match_c2s_data;
        }
    }
    public static msg_class.zhandui_match_c2s.Data Zhandui_match_c2s_data
    {
        get
        {
            m_zhandui_match_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_match_c2s_data.msgid);
            return m_zhandui_match_c2s_data;
        }
    }
    public static msg_class.zhandui_cancle_attention_c2s.Data Zhandui_cancle_attention_c2s_data
    {
        get
        {
            m_zhandui_cancle_attention_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_cancle_attention_c2s_data.msgid);
            return m_zhandui_cancle_attention_c2s_data;
        }
    }
    public static msg_class.zhandui_hfirst_rank_c2s.Data Zhandui_hfirst_rank_c2s_data
    {
        get
        {
            m_zhandui_hfirst_rank_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_hfirst_rank_c2s_data.msgid);
            return m_zhandui_hfirst_rank_c2s_data;
        }
    }
    public static msg_class.zhandui_rank_c2s.Data Zhandui_rank_c2s_data
    {
        get
        {
            m_zhandui_rank_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_rank_c2s_data.msgid);
            return m_zhandui_rank_c2s_data;
        }
    }
    public static msg_class.zhandui_invite_answer_c2s.Data Zhandui_invite_answer_c2s_data
    {
        get
        {
            m_zhandui_invite_answer_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_invite_answer_c2s_data.msgid);
            return m_zhandui_invite_answer_c2s_data;
        }
    }
    public static msg_class.zhandui_applyadd_c2s.Data Zhandui_applyadd_c2s_data
    {
        get
        {
            m_zhandui_applyadd_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_applyadd_c2s_data.msgid);
            return m_zhandui_applyadd_c2s_data;
        }
    }
    /// <summary>
    /// NetworkManager.Instance() is called again on every read, not cached by this class. Whatever
    /// object that call returns at the time of the read is the one whose GetHttpAuth is used.
    /// </summary>
    public static msg_class.zhandui_list_c2s.Data Zhandui_list_c2s_data
    {
        get
        {
            m_zhandui_list_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_list_c2s_data.msgid);
            return m_zhandui_list_c2s_data;
        }
    }
    public static msg_class.zhandui_attentions_c2s.Data Zhandui_attentions_c2s_data
    {
        get
        {
            m_zhandui_attentions_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_attentions_c2s_data.msgid);
            return m_zhandui_attentions_c2s_data;
        }
    }
    public static msg_class.zhandui_out_c2s.Data Zhandui_out_c2s_data
    {
        get
        {
            m_zhandui_out_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_out_c2s_data.msgid);
            return m_zhandui_out_c2s_data;
        }
    }
    public static msg_class.zhandui_attention_c2s.Data Zhandui_attention_c2s_data
    {
        get
        {
            m_zhandui_attention_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_attention_c2s_data.msgid);
            return m_zhandui_attention_c2s_data;
        }
    }
    public static msg_class.zhandui_view_c2s.Data Zhandui_view_c2s_data
    {
        get
        {
            m_zhandui_view_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_view_c2s_data.msgid);
            return m_zhandui_view_c2s_data;
        }
    }
    public static msg_class.zhandui_honor_c2s.Data Zhandui_honor_c2s_data
    {
        get
        {
            m_zhandui_honor_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_honor_c2s_data.msgid);
            return m_zhandui_honor_c2s_data;
        }
    }
    public static msg_class.zhandui_invite_c2s.Data Zhandui_invite_c2s_data
    {
        get
        {
            m_zhandui_invite_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_invite_c2s_data.msgid);
            return m_zhandui_invite_c2s_data;
        }
    }
    public static msg_class.zhandui_kick_member_c2s.Data Zhandui_kick_member_c2s_data
    {
        get
        {
            m_zhandui_kick_member_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_kick_member_c2s_data.msgid);
            return m_zhandui_kick_member_c2s_data;
        }
    }
    public static msg_class.zhandui_chgleader_c2s.Data Zhandui_chgleader_c2s_data
    {
        get
        {
            m_zhandui_chgleader_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_chgleader_c2s_data.msgid);
            return m_zhandui_chgleader_c2s_data;
        }
    }
    public static msg_class.zhandui_notice_recruit_c2s.Data Zhandui_notice_recruit_c2s_data
    {
        get
        {
            m_zhandui_notice_recruit_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_notice_recruit_c2s_data.msgid);
            return m_zhandui_notice_recruit_c2s_data;
        }
    }
    public static msg_class.zhandui_newmember_refuse_c2s.Data Zhandui_newmember_refuse_c2s_data
    {
        get
        {
            m_zhandui_newmember_refuse_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_newmember_refuse_c2s_data.msgid);
            return m_zhandui_newmember_refuse_c2s_data;
        }
    }
    public static msg_class.zhandui_newmember_permit_c2s.Data Zhandui_newmember_permit_c2s_data
    {
        get
        {
            m_zhandui_newmember_permit_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_newmember_permit_c2s_data.msgid);
            return m_zhandui_newmember_permit_c2s_data;
        }
    }
    public static msg_class.zhandui_new_members_c2s.Data Zhandui_new_members_c2s_data
    {
        get
        {
            m_zhandui_new_members_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_new_members_c2s_data.msgid);
            return m_zhandui_new_members_c2s_data;
        }
    }
    public static msg_class.zhandui_members_c2s.Data Zhandui_members_c2s_data
    {
        get
        {
            m_zhandui_members_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_members_c2s_data.msgid);
            return m_zhandui_members_c2s_data;
        }
    }
    public static msg_class.zhandui_chgnotice_c2s.Data Zhandui_chgnotice_c2s_data
    {
        get
        {
            m_zhandui_chgnotice_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_chgnotice_c2s_data.msgid);
            return m_zhandui_chgnotice_c2s_data;
        }
    }
    public static msg_class.zhandui_chgicon_c2s.Data Zhandui_chgicon_c2s_data
    {
        get
        {
            m_zhandui_chgicon_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_chgicon_c2s_data.msgid);
            return m_zhandui_chgicon_c2s_data;
        }
    }
    public static msg_class.zhandui_info_c2s.Data Zhandui_info_c2s_data
    {
        get
        {
            m_zhandui_info_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_info_c2s_data.msgid);
            return m_zhandui_info_c2s_data;
        }
    }
    public static msg_class.zhandui_create_c2s.Data Zhandui_create_c2s_data
    {
        get
        {
            m_zhandui_create_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_zhandui_create_c2s_data.msgid);
            return m_zhandui_create_c2s_data;
        }
    }
    /// <summary>
    /// Of the object's members, the getter reads only msgid and writes only auth. Every other field
    /// stays as the previous user left it and needs to be set by the caller for each send.
    /// </summary>
    public static msg_class.luck_lottery_c2s.Data Luck_lottery_c2s_data
    {
        get
        {
            m_luck_lottery_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_luck_lottery_c2s_data.msgid);
            return m_luck_lottery_c2s_data;
        }
    }
    public static msg_class.chargeact_reward_c2s.Data Chargeact_reward_c2s_data
    {
        get
        {
            m_chargeact_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_chargeact_reward_c2s_data.msgid);
            return m_chargeact_reward_c2s_data;
        }
    }
    public static msg_class.daysign_c2s.Data Daysign_c2s_data
    {
        get
        {
            m_daysign_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_daysign_c2s_data.msgid);
            return m_daysign_c2s_data;
        }
    }
    public static msg_class.refresh_wishs_c2s.Data Refresh_wishs_c2s_data
    {
        get
        {
            m_refresh_wishs_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_refresh_wishs_c2s_data.msgid);
            return m_refresh_wishs_c2s_data;
        }
    }
    public static msg_class.select_wish_c2s.Data Select_wish_c2s_data
    {
        get
        {
            m_select_wish_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_select_wish_c2s_data.msgid);
            return m_select_wish_c2s_data;
        }
    }
    public static msg_class.get_wish_c2s.Data Get_wish_c2s_data
    {
        get
        {
            m_get_wish_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_wish_c2s_data.msgid);
            return m_get_wish_c2s_data;
        }
    }
    public static msg_class.get_quest_reward_c2s.Data Get_quest_reward_c2s_data
    {
        get
        {
            m_get_quest_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_quest_reward_c2s_data.msgid);
            return m_get_quest_reward_c2s_data;
        }
    }
    public static msg_class.sevenland_resign_c2s.Data Sevenland_resign_c2s_data
    {
        get
        {
            m_sevenland_resign_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_sevenland_resign_c2s_data.msgid);
            return m_sevenland_resign_c2s_data;
        }
    }
    public static msg_class.sevenland_reward_c2s.Data Sevenland_reward_c2s_data
    {
        get
        {
            m_sevenland_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_sevenland_reward_c2s_data.msgid);
            return m_sevenland_reward_c2s_data;
        }
    }
    public static msg_class.watch_leave_room_c2s.Data Watch_leave_room_c2s_data
    {
        get
        {
            m_watch_leave_room_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_watch_leave_room_c2s_data.msgid);
            return m_watch_leave_room_c2s_data;
        }
    }
    public static msg_class.get_config_c2s.Data Get_config_c2s_data
    {
        get
        {
            m_get_config_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_config_c2s_data.msgid);
            return m_get_config_c2s_data;
        }
    }
    public static msg_class.set_config_c2s.Data Set_config_c2s_data
    {
        get
        {
            m_set_config_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_set_config_c2s_data.msgid);
            return m_set_config_c2s_data;
        }
    }
    public static msg_class.watch_become_gamer_c2s.Data Watch_become_gamer_c2s_data
    {
        get
        {
            m_watch_become_gamer_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_watch_become_gamer_c2s_data.msgid);
            return m_watch_become_gamer_c2s_data;
        }
    }
    public static msg_class.watch_send_gift_c2s.Data Watch_send_gift_c2s_data
    {
        get
        {
            m_watch_send_gift_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_watch_send_gift_c2s_data.msgid);
            return m_watch_send_gift_c2s_data;
        }
    }
    public static msg_class.ask_ingame_c2s.Data Ask_ingame_c2s_data
    {
        get
        {
            m_ask_ingame_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_ask_ingame_c2s_data.msgid);
            return m_ask_ingame_c2s_data;
        }
    }
    public static msg_class.monthcard_reward_c2s.Data Monthcard_reward_c2s_data
    {
        get
        {
            m_monthcard_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_monthcard_reward_c2s_data.msgid);
            return m_monthcard_reward_c2s_data;
        }
    }
    public static msg_class.view_picture_c2s.Data View_picture_c2s_data
    {
        get
        {
            m_view_picture_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_view_picture_c2s_data.msgid);
            return m_view_picture_c2s_data;
        }
    }
    /// <summary>
    /// This class never assigns msgid. The value passed to GetHttpAuth is whatever the Data type's
    /// own initialization or some earlier caller put into the object.
    /// </summary>
    public static msg_class.del_picture_c2s.Data Del_picture_c2s_data
    {
        get
        {
            m_del_picture_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_del_picture_c2s_data.msgid);
            return m_del_picture_c2s_data;
        }
    }
    public static msg_class.add_picture_c2s.Data Add_picture_c2s_data
    {
        get
        {
            m_add_picture_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_add_picture_c2s_data.msgid);
            return m_add_picture_c2s_data;
        }
    }
    public static msg_class.get_friendly_reward_c2s.Data Get_friendly_reward_c2s_data
    {
        get
        {
            m_get_friendly_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_friendly_reward_c2s_data.msgid);
            return m_get_friendly_reward_c2s_data;
        }
    }
    public static msg_class.friendly_reward_c2s.Data Friendly_reward_c2s_data
    {
        get
        {
            m_friendly_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_friendly_reward_c2s_data.msgid);
            return m_friendly_reward_c2s_data;
        }
    }
    public static msg_class.gift_list_c2s.Data Gift_list_c2s_data
    {
        get
        {
            m_gift_list_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_gift_list_c2s_data.msgid);
            return m_gift_list_c2s_data;
        }
    }
    public static msg_class.charm_third_rank_c2s.Data Charm_third_rank_c2s_data
    {
        get
        {
            m_charm_third_rank_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_charm_third_rank_c2s_data.msgid);
            return m_charm_third_rank_c2s_data;
        }
    }
    public static msg_class.charm_first_rank_c2s.Data Charm_first_rank_c2s_data
    {
        get
        {
            m_charm_first_rank_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_charm_first_rank_c2s_data.msgid);
            return m_charm_first_rank_c2s_data;
        }
    }
    public static msg_class.charm_info_c2s.Data Charm_info_c2s_data
    {
        get
        {
            m_charm_info_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_charm_info_c2s_data.msgid);
            return m_charm_info_c2s_data;
        }
    }
    public static msg_class.end_send_c2s.Data End_send_c2s_data
    {
        get
        {
            m_end_send_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_end_send_c2s_data.msgid);
            return m_end_send_c2s_data;
        }
    }
    /// <summary>
    /// The object is static, so two callers that read this property one after the other hold the
    /// same instance. Both see the auth from the second read, because the second read overwrote the
    /// first.
    /// </summary>
    public static msg_class.send_gift_c2s.Data Send_gift_c2s_data
    {
        get
        {
            m_send_gift_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_send_gift_c2s_data.msgid);
            return m_send_gift_c2s_data;
        }
    }
    public static msg_class.before_send_c2s.Data Before_send_c2s_data
    {
        get
        {
            m_before_send_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_before_send_c2s_data.msgid);
            return m_before_send_c2s_data;
        }
    }
    public static msg_class.replay_panel_c2s.Data Replay_panel_c2s_data
    {
        get
        {
            m_replay_panel_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_replay_panel_c2s_data.msgid);
            return m_replay_panel_c2s_data;
        }
    }
    public static msg_class.complaint_message_c2s.Data Complaint_message_c2s_data
    {
        get
        {
            m_complaint_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_complaint_message_c2s_data.msgid);
            return m_complaint_message_c2s_data;
        }
    }
    public static msg_class.write_message_c2s.Data Write_message_c2s_data
    {
        get
        {
            m_write_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_write_message_c2s_data.msgid);
            return m_write_message_c2s_data;
        }
    }
    public static msg_class.del_all_message_c2s.Data Del_all_message_c2s_data
    {
        get
        {
            m_del_all_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_del_all_message_c2s_data.msgid);
            return m_del_all_message_c2s_data;
        }
    }
    public static msg_class.set_black_c2s.Data Set_black_c2s_data
    {
        get
        {
            m_set_black_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_set_black_c2s_data.msgid);
            return m_set_black_c2s_data;
        }
    }
    public static msg_class.del_message_c2s.Data Del_message_c2s_data
    {
        get
        {
            m_del_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_del_message_c2s_data.msgid);
            return m_del_message_c2s_data;
        }
    }
    public static msg_class.like_message_c2s.Data Like_message_c2s_data
    {
        get
        {
            // Each read costs one call into NetworkManager. Code that needs the object several
            // times in a row can read it once into a local and reuse that reference, at the cost
            // of keeping the auth from that single read.
            m_like_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_like_message_c2s_data.msgid);
            return m_like_message_c2s_data;
        }
    }
    public static msg_class.reply_message_c2s.Data Reply_message_c2s_data
    {
        get
        {
            m_reply_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_reply_message_c2s_data.msgid);
            return m_reply_message_c2s_data;
        }
    }
    public static msg_class.get_message_c2s.Data Get_message_c2s_data
    {
        get
        {
            m_get_message_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_message_c2s_data.msgid);
            return m_get_message_c2s_data;
        }
    }
    public static msg_class.team_chginfo_c2s.Data Team_chginfo_c2s_data
    {
        get
        {
            m_team_chginfo_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_team_chginfo_c2s_data.msgid);
            return m_team_chginfo_c2s_data;
        }
    }
    public static msg_class.team_kick_role_c2s.Data Team_kick_role_c2s_data
    {
        get
        {
            m_team_kick_role_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_team_kick_role_c2s_data.msgid);
            return m_team_kick_role_c2s_data;
        }
    }
    public static msg_class.team_request_out_c2s.Data Team_request_out_c2s_data
    {
        get
        {
            m_team_request_out_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_team_request_out_c2s_data.msgid);
            return m_team_request_out_c2s_data;
        }
    }
    public static msg_class.team_ask_notice_add_c2s.Data Team_ask_notice_add_c2s_data
    {
        get
        {
            m_team_ask_notice_add_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_team_ask_notice_add_c2s_data.msgid);
            return m_team_ask_notice_add_c2s_data;
        }
    }
    public static msg_class.team_request_add_c2s.Data Team_request_add_c2s_data
    {
        get
        {
            m_team_request_add_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_team_request_add_c2s_data.msgid);
            return m_team_request_add_c2s_data;
        }
    }
    public static msg_class.exchange_hb_log_c2s.Data Exchange_hb_log_c2s_data
    {
        get
        {
            m_exchange_hb_log_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_exchange_hb_log_c2s_data.msgid);
            return m_exchange_hb_log_c2s_data;
        }
    }
    public static msg_class.exchange_hb_c2s.Data Exchange_hb_c2s_data
    {
        get
        {
            m_exchange_hb_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_exchange_hb_c2s_data.msgid);
            return m_exchange_hb_c2s_data;
        }
    }
    public static msg_class.exchange_hbb_news_c2s.Data Exchange_hbb_news_c2s_data
    {
        get
        {
            m_exchange_hbb_news_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_exchange_hbb_news_c2s_data.msgid);
            return m_exchange_hbb_news_c2s_data;
        }
    }
    public static msg_class.share_web_ok_c2s.Data Share_web_ok_c2s_data
    {
        get
        {
            m_share_web_ok_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_share_web_ok_c2s_data.msgid);
            return m_share_web_ok_c2s_data;
        }
    }
    public static msg_class.share_web_c2s.Data Share_web_c2s_data
    {
        get
        {
            m_share_web_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_share_web_c2s_data.msgid);
            return m_share_web_c2s_data;
        }
    }
    public static msg_class.del_attention_c2s.Data Del_attention_c2s_data
    {
        get
        {
            m_del_attention_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_del_attention_c2s_data.msgid);
            return m_del_attention_c2s_data;
        }
    }
    public static msg_class.find_attention_c2s.Data Find_attention_c2s_data
    {
        get
        {
            m_find_attention_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_find_attention_c2s_data.msgid);
            return m_find_attention_c2s_data;
        }
    }
    public static msg_class.fans_list_c2s.Data Fans_list_c2s_data
    {
        get
        {
            m_fans_list_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_fans_list_c2s_data.msgid);
            return m_fans_list_c2s_data;
        }
    }
    public static msg_class.attention_list_c2s.Data Attention_list_c2s_data
    {
        get
        {
            m_attention_list_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_attention_list_c2s_data.msgid);
            return m_attention_list_c2s_data;
        }
    }
    /// <summary>
    /// Each property has its own object. Refreshing auth on one message leaves the auth already
    /// stored on every other message's object unchanged.
    /// </summary>
    public static msg_class.attention_c2s.Data Attention_c2s_data
    {
        get
        {
            m_attention_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_attention_c2s_data.msgid);
            return m_attention_c2s_data;
        }
    }
    public static msg_class.moneywar_time_c2s.Data Moneywar_time_c2s_data
    {
        get
        {
            m_moneywar_time_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_moneywar_time_c2s_data.msgid);
            return m_moneywar_time_c2s_data;
        }
    }
    public static msg_class.buymall_id_c2s.Data Buymall_id_c2s_data
    {
        get
        {
            m_buymall_id_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_buymall_id_c2s_data.msgid);
            return m_buymall_id_c2s_data;
        }
    }
    public static msg_class.view_role_c2s.Data View_role_c2s_data
    {
        get
        {
            m_view_role_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_view_role_c2s_data.msgid);
            return m_view_role_c2s_data;
        }
    }
    public static msg_class.get_rank_c2s.Data Get_rank_c2s_data
    {
        get
        {
            m_get_rank_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_rank_c2s_data.msgid);
            return m_get_rank_c2s_data;
        }
    }
    public static msg_class.request_cdkey_c2s.Data Request_cdkey_c2s_data
    {
        get
        {
            m_request_cdkey_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_request_cdkey_c2s_data.msgid);
            return m_request_cdkey_c2s_data;
        }
    }
    public static msg_class.use_cdkey_c2s.Data Use_cdkey_c2s_data
    {
        get
        {
            m_use_cdkey_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_use_cdkey_c2s_data.msgid);
            return m_use_cdkey_c2s_data;
        }
    }
    public static msg_class.op_mail_c2s.Data Op_mail_c2s_data
    {
        get
        {
            m_op_mail_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_op_mail_c2s_data.msgid);
            return m_op_mail_c2s_data;
        }
    }
    public static msg_class.firstcharge_reward_c2s.Data Firstcharge_reward_c2s_data
    {
        get
        {
            m_firstcharge_reward_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_firstcharge_reward_c2s_data.msgid);
            return m_firstcharge_reward_c2s_data;
        }
    }
    public static msg_class.ischarge_ok_c2s.Data Ischarge_ok_c2s_data
    {
        get
        {
            m_ischarge_ok_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_ischarge_ok_c2s_data.msgid);
            return m_ischarge_ok_c2s_data;
        }
    }
    public static msg_class.chargeserver_c2s.Data Chargeserver_c2s_data
    {
        get
        {
            m_chargeserver_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_chargeserver_c2s_data.msgid);
            return m_chargeserver_c2s_data;
        }
    }
    public static msg_class.charge_c2s.Data Charge_c2s_data
    {
        get
        {
            // When the property is passed straight as an argument to a send call, C# evaluates
            // arguments before the call. GetHttpAuth then runs immediately before the send call
            // begins.
            m_charge_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_charge_c2s_data.msgid);
            return m_charge_c2s_data;
        }
    }
    public static msg_class.equip_emoji_c2s.Data Equip_emoji_c2s_data
    {
        get
        {
            m_equip_emoji_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_equip_emoji_c2s_data.msgid);
            return m_equip_emoji_c2s_data;
        }
    }
    public static msg_class.synthesis_c2s.Data Synthesis_c2s_data
    {
        get
        {
            m_synthesis_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_synthesis_c2s_data.msgid);
            return m_synthesis_c2s_data;
        }
    }
    public static msg_class.evolution_c2s.Data Evolution_c2s_data
    {
        get
        {
            m_evolution_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_evolution_c2s_data.msgid);
            return m_evolution_c2s_data;
        }
    }
    public static msg_class.use_clothes_c2s.Data Use_clothes_c2s_data
    {
        get
        {
            m_use_clothes_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_use_clothes_c2s_data.msgid);
            return m_use_clothes_c2s_data;
        }
    }
    public static msg_class.buy_skin_c2s.Data Buy_skin_c2s_data
    {
        get
        {
            m_buy_skin_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_buy_skin_c2s_data.msgid);
            return m_buy_skin_c2s_data;
        }
    }
    public static msg_class.use_skin_c2s.Data Use_skin_c2s_data
    {
        get
        {
            m_use_skin_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_use_skin_c2s_data.msgid);
            return m_use_skin_c2s_data;
        }
    }
    public static msg_class.regist_chat_c2s.Data Regist_chat_c2s_data
    {
        get
        {
            m_regist_chat_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_regist_chat_c2s_data.msgid);
            return m_regist_chat_c2s_data;
        }
    }
    public static msg_class.get_roleicons_c2s.Data Get_roleicons_c2s_data
    {
        get
        {
            m_get_roleicons_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_roleicons_c2s_data.msgid);
            return m_get_roleicons_c2s_data;
        }
    }
    public static msg_class.chat_c2s.Data Chat_c2s_data
    {
        get
        {
            m_chat_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_chat_c2s_data.msgid);
            return m_chat_c2s_data;
        }
    }
    public static msg_class.special_box_c2s.Data Special_box_c2s_data
    {
        get
        {
            m_special_box_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_special_box_c2s_data.msgid);
            return m_special_box_c2s_data;
        }
    }
    public static msg_class.gold_open_c2s.Data Gold_open_c2s_data
    {
        get
        {
            m_gold_open_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_gold_open_c2s_data.msgid);
            return m_gold_open_c2s_data;
        }
    }
    public static msg_class.open_box_time_c2s.Data Open_box_time_c2s_data
    {
        get
        {
            m_open_box_time_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_open_box_time_c2s_data.msgid);
            return m_open_box_time_c2s_data;
        }
    }
    public static msg_class.open_box_c2s.Data Open_box_c2s_data
    {
        get
        {
            m_open_box_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_open_box_c2s_data.msgid);
            return m_open_box_c2s_data;
        }
    }
    public static msg_class.view_grade_match_c2s.Data View_grade_match_c2s_data
    {
        get
        {
            m_view_grade_match_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_view_grade_match_c2s_data.msgid);
            return m_view_grade_match_c2s_data;
        }
    }
    public static msg_class.reset_passwd_c2s.Data Reset_passwd_c2s_data
    {
        get
        {
            m_reset_passwd_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_reset_passwd_c2s_data.msgid);
            return m_reset_passwd_c2s_data;
        }
    }
    public static msg_class.request_smscode_c2s.Data Request_smscode_c2s_data
    {
        get
        {
            m_request_smscode_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_request_smscode_c2s_data.msgid);
            return m_request_smscode_c2s_data;
        }
    }
    public static msg_class.out_room_c2s.Data Out_room_c2s_data
    {
        get
        {
            m_out_room_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_out_room_c2s_data.msgid);
            return m_out_room_c2s_data;
        }
    }
    public static msg_class.change_passwd_c2s.Data Change_passwd_c2s_data
    {
        get
        {
            m_change_passwd_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_change_passwd_c2s_data.msgid);
            return m_change_passwd_c2s_data;
        }
    }
    public static msg_class.regist_account_c2s.Data Regist_account_c2s_data
    {
        get
        {
            m_regist_account_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_regist_account_c2s_data.msgid);
            return m_regist_account_c2s_data;
        }
    }
    public static msg_class.regist_check_account_c2s.Data Regist_check_account_c2s_data
    {
        get
        {
            m_regist_check_account_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_regist_check_account_c2s_data.msgid);
            return m_regist_check_account_c2s_data;
        }
    }
    public static msg_class.update_roleinfo_c2s.Data Update_roleinfo_c2s_data
    {
        get
        {
            m_update_roleinfo_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_update_roleinfo_c2s_data.msgid);
            return m_update_roleinfo_c2s_data;
        }
    }
    public static msg_class.get_grade_score_c2s.Data Get_grade_score_c2s_data
    {
        get
        {
            m_get_grade_score_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_grade_score_c2s_data.msgid);
            return m_get_grade_score_c2s_data;
        }
    }
    public static msg_class.get_all_gameresult_c2s.Data Get_all_gameresult_c2s_data
    {
        get
        {
            m_get_all_gameresult_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_all_gameresult_c2s_data.msgid);
            return m_get_all_gameresult_c2s_data;
        }
    }
    public static msg_class.get_gameresult_c2s.Data Get_gameresult_c2s_data
    {
        get
        {
            m_get_gameresult_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_gameresult_c2s_data.msgid);
            return m_get_gameresult_c2s_data;
        }
    }
    public static msg_class.get_gamedata_c2s.Data Get_gamedata_c2s_data
    {
        get
        {
            m_get_gamedata_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_get_gamedata_c2s_data.msgid);
            return m_get_gamedata_c2s_data;
        }
    }
    public static msg_class.set_signature_c2s.Data Set_signature_c2s_data
    {
        get
        {
            m_set_signature_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_set_signature_c2s_data.msgid);
            return m_set_signature_c2s_data;
        }
    }
    public static msg_class.set_name_c2s.Data Set_name_c2s_data
    {
        get
        {
            m_set_name_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_set_name_c2s_data.msgid);
            return m_set_name_c2s_data;
        }
    }
    public static msg_class.set_icon_c2s.Data Set_icon_c2s_data
    {
        get
        {
            m_set_icon_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_set_icon_c2s_data.msgid);
            return m_set_icon_c2s_data;
        }
    }
    public static msg_class.disconnnet_room_c2s.Data Disconnnet_room_c2s_data
    {
        get
        {
            m_disconnnet_room_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_disconnnet_room_c2s_data.msgid);
            return m_disconnnet_room_c2s_data;
        }
    }
    public static msg_class.role_logout_c2s.Data Role_logout_c2s_data
    {
        get
        {
            m_role_logout_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_role_logout_c2s_data.msgid);
            return m_role_logout_c2s_data;
        }
    }
    public static msg_class.login_outqueque_c2s.Data Login_outqueque_c2s_data
    {
        get
        {
            m_login_outqueque_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_login_outqueque_c2s_data.msgid);
            return m_login_outqueque_c2s_data;
        }
    }
    public static msg_class.role_join_game_c2s.Data Role_join_game_c2s_data
    {
        get
        {
            m_role_join_game_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_role_join_game_c2s_data.msgid);
            return m_role_join_game_c2s_data;
        }
    }
    public static msg_class.role_login_c2s.Data Role_login_c2s_data
    {
        get
        {
            m_role_login_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_role_login_c2s_data.msgid);
            return m_role_login_c2s_data;
        }
    }
    /// <summary>
    /// The object's auth is rewritten here exactly as in every other getter of this group. Nothing
    /// singles this message out, despite the name.
    /// </summary>
    public static msg_class.role_login_auth_c2s.Data Role_login_auth_c2s_data
    {
        get
        {
            m_role_login_auth_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_role_login_auth_c2s_data.msgid);
            return m_role_login_auth_c2s_data;
        }
    }
    public static msg_class.server_notice_c2s.Data Server_notice_c2s_data
    {
        get
        {
            m_server_notice_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_server_notice_c2s_data.msgid);
            return m_server_notice_c2s_data;
        }
    }
    public static msg_class.require_again_c2s.Data Require_again_c2s_data
    {
        get
        {
            m_require_again_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_require_again_c2s_data.msgid);
            return m_require_again_c2s_data;
        }
    }
    public static msg_class.http_heart_beat_c2s.Data Http_heart_beat_c2s_data
    {
        get
        {
            m_http_heart_beat_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_http_heart_beat_c2s_data.msgid);
            return m_http_heart_beat_c2s_data;
        }
    }
    public static msg_class.server_version_c2s.Data Server_version_c2s_data
    {
        get
        {
            m_server_version_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_server_version_c2s_data.msgid);
            return m_server_version_c2s_data;
        }
    }
    public static msg_class.insert_notice_c2s.Data Insert_notice_c2s_data
    {
        get
        {
            m_insert_notice_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_insert_notice_c2s_data.msgid);
            return m_insert_notice_c2s_data;
        }
    }
    public static msg_class.update_server_playernum_c2s.Data Update_server_playernum_c2s_data
    {
        get
        {
            m_update_server_playernum_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_update_server_playernum_c2s_data.msgid);
            return m_update_server_playernum_c2s_data;
        }
    }
    public static msg_class.game_regist_charge_c2s.Data Game_regist_charge_c2s_data
    {
        get
        {
            m_game_regist_charge_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_game_regist_charge_c2s_data.msgid);
            return m_game_regist_charge_c2s_data;
        }
    }
    public static msg_class.update_gate_center_c2s.Data Update_gate_center_c2s_data
    {
        get
        {
            m_update_gate_center_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_update_gate_center_c2s_data.msgid);
            return m_update_gate_center_c2s_data;
        }
    }
    public static msg_class.gate_regist_center_c2s.Data Gate_regist_center_c2s_data
    {
        get
        {
            m_gate_regist_center_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_gate_regist_center_c2s_data.msgid);
            return m_gate_regist_center_c2s_data;
        }
    }
    public static msg_class.server_gate_info_c2s.Data Server_gate_info_c2s_data
    {
        get
        {
            m_server_gate_info_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_server_gate_info_c2s_data.msgid);
            return m_server_gate_info_c2s_data;
        }
    }
    public static msg_class.game_serverlist_c2s.Data Game_serverlist_c2s_data
    {
        get
        {
            m_game_serverlist_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_game_serverlist_c2s_data.msgid);
            return m_game_serverlist_c2s_data;
        }
    }
    public static msg_class.http_test_c2s.Data Http_test_c2s_data
    {
        get
        {
            m_http_test_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_http_test_c2s_data.msgid);
            return m_http_test_c2s_data;
        }
    }
    /// <summary>
    /// Last entry. A new message needs both a private static field above, so the property has an
    /// object to return, and a getter. Copy the two-step body used here if the object should carry
    /// a fresh auth on each read, or the plain return of the first group if it should not. The
    /// property name follows the type name with its first letter in upper case, and the field name
    /// adds the m_ prefix.
    /// </summary>
    public static msg_class.test_c2s.Data Test_c2s_data
    {
        get
        {
            m_test_c2s_data.auth = NetworkManager.Instance().GetHttpAuth(m_test_c2s_data.msgid);
            return m_test_c2s_data;
        }
    }
}
