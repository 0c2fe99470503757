/*
 * Maps server-to-client message IDs to handler methods. InitMsg calls
 * MessageManager.Instance().RegisterListener once per message class, passing that class's static
 * MSGID together with a ServerMsgMgr method group as the callback. Each method group is an
 * instance method, so every delegate is bound to the ServerMsgMgr object that ran InitMsg.
 * Messages can reach these handlers through this wiring only after InitMsg has run. Running
 * InitMsg a second time repeats every registration, and what that does is decided by
 * MessageManager.
 */
using UnityEngine;
using cn.sharesdk.unity3d;

public partial class ServerMsgMgr
{

    /// <summary>
    /// Registers listeners only and sends nothing. It is private, so it runs only when called from
    /// inside ServerMsgMgr. Every line follows the same pattern, so routing a new server message
    /// means adding one RegisterListener call with the message class's MSGID and a matching
    /// handler. The Instance() accessor is called again on each line rather than being cached in a
    /// local.
    /// </summary>
    private void InitMsg()
    {
        // Login and join-game replies come first. Registration order affects no dispatch here,
        // because each call is keyed by its own MSGID.
        MessageManager.Instance().RegisterListener(msg_class.role_login_s2c.MSGID, handle_role_login_s2c);
        MessageManager.Instance().RegisterListener(msg_class.role_join_game_s2c.MSGID, handle_role_join_game_s2c);

        // In-room traffic follows: queueing, room data, movement stops and ball eating.
        // eat_ball_s2c and eat_more_balls_s2c are separate message classes with separate handlers,
        // so each one needs its own registration.
        MessageManager.Instance().RegisterListener(msg_class.login_queue_s2c.MSGID, handle_login_queue_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_room_data_s2c.MSGID, handle_get_room_data_s2c);
        MessageManager.Instance().RegisterListener(msg_class.role_stop_move_s2c.MSGID, handle_role_stop_move_s2c);
        MessageManager.Instance().RegisterListener(msg_class.eat_ball_s2c.MSGID, handle_eat_ball_s2c);
        MessageManager.Instance().RegisterListener(msg_class.eat_more_balls_s2c.MSGID, handle_eat_more_balls_s2c);
        MessageManager.Instance().RegisterListener(msg_class.die_s2c.MSGID, handle_die_s2c);
        MessageManager.Instance().RegisterListener(msg_class.recover_life_s2c.MSGID, handle_recover_life_s2c);
        // The handler name here is not built from the message name: create_element_s2c goes to
        // handle_element_s2c. A search for handle_create_element_s2c will not find it.
        MessageManager.Instance().RegisterListener(msg_class.create_element_s2c.MSGID, handle_element_s2c);
        MessageManager.Instance().RegisterListener(msg_class.init_role_s2c.MSGID, handle_init_role_s2c);
        // This socket heartbeat is a different message class from http_heart_beat_s2c, which is
        // registered further down with its own handler.
        MessageManager.Instance().RegisterListener(msg_class.heart_beat_s2c.MSGID, handle_heart_beat_s2c);
        MessageManager.Instance().RegisterListener(msg_class.join_room_s2c.MSGID, handle_join_room_s2c);
        MessageManager.Instance().RegisterListener(msg_class.role_object_up_s2c.MSGID, handle_role_object_up_s2c);
        MessageManager.Instance().RegisterListener(msg_class.leave_room_s2c.MSGID, handle_leave_room_s2c);
        // notice_s2c has its own handler. notice_value_s2c and server_notice_s2c are separate
        // message classes and are registered separately further down.
        MessageManager.Instance().RegisterListener(msg_class.notice_s2c.MSGID, handle_notice_s2c);//Notice
        MessageManager.Instance().RegisterListener(msg_class.other_join_room_s2c.MSGID, handle_other_join_room_s2c);
        MessageManager.Instance().RegisterListener(msg_class.split_skill_s2c.MSGID, handle_split_skill_s2c);
        // role_move_pos_s2c and frame_role_move_s2c are distinct message classes. Each is routed
        // to its own handler, so changing one handler leaves the other message's path untouched.
        MessageManager.Instance().RegisterListener(msg_class.role_move_pos_s2c.MSGID, handle_role_move_pos_s2c);

        MessageManager.Instance().RegisterListener(msg_class.frame_role_move_s2c.MSGID, handle_frame_role_move_s2c);
        MessageManager.Instance().RegisterListener(msg_class.merge_ball_s2c.MSGID, handle_merge_ball_s2c);
        // spit_skill_s2c and split_skill_s2c differ by one letter but are two different message
        // classes with two different handlers. Check which one you mean before editing.
        MessageManager.Instance().RegisterListener(msg_class.spit_skill_s2c.MSGID, handle_spit_skill_s2c);
        MessageManager.Instance().RegisterListener(msg_class.eat_skinneedling_s2c.MSGID, handle_eat_skinneedling_s2c );
        // voice_chat_s2c is routed separately from request_voice_chat_s2c, watch_voice_s2c and the
        // other chat messages registered later.
        MessageManager.Instance().RegisterListener(msg_class.voice_chat_s2c.MSGID, handle_voice_chat_s2c);
        MessageManager.Instance().RegisterListener(msg_class.game_result_s2c.MSGID, handle_game_result_s2c);
        // in_room_s2c is separate from join_room_s2c, other_join_room_s2c and out_room_s2c. Each
        // room message has its own MSGID and its own handler.
        MessageManager.Instance().RegisterListener(msg_class.in_room_s2c.MSGID, handle_in_room_s2c);

        // The skin messages start here. init, use and add are grouped, while buy_skin_s2c,
        // del_skin_s2c and up_timerskin_s2c are registered further down with the mall messages.
        MessageManager.Instance().RegisterListener(msg_class.init_skin_s2c.MSGID, handle_init_skin_s2c);
        MessageManager.Instance().RegisterListener(msg_class.use_skin_s2c.MSGID, handle_use_skin_s2c);
        MessageManager.Instance().RegisterListener(msg_class.add_skin_s2c.MSGID, handle_add_skin_s2c);
        // add_buff_s2c and del_buff_s2c are distinct from add_ballbuff_s2c and del_ballbuff_s2c,
        // which are registered a few lines below with their own handlers.
        MessageManager.Instance().RegisterListener(msg_class.add_buff_s2c.MSGID, handle_add_buff_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_buff_s2c.MSGID, handle_del_buff_s2c);

        // The emoji messages and open_hongbao_s2c each get their own handler. Grouping by blank
        // lines has no effect on dispatch.
        MessageManager.Instance().RegisterListener(msg_class.equip_emoji_s2c.MSGID, handle_equip_emoji_s2c);
        MessageManager.Instance().RegisterListener(msg_class.use_emoji_s2c.MSGID, handle_use_emoji_s2c);
        MessageManager.Instance().RegisterListener(msg_class.open_hongbao_s2c.MSGID, handle_open_hongbao_s2c);

        // over_athletics_5s_s2c is a different message class from over_athletics_s2c, which is
        // registered later under the competition comment. Both need their registration.
        MessageManager.Instance().RegisterListener(msg_class.over_athletics_5s_s2c.MSGID, handle_over_athletics_5s_s2c);
        
        // fireskill_s2c and thunderskill_s2c are two separate message IDs, each with its own
        // handler.
        MessageManager.Instance().RegisterListener(msg_class.fireskill_s2c.MSGID, handle_fireskill_s2c);
        MessageManager.Instance().RegisterListener(msg_class.thunderskill_s2c.MSGID, handle_thunderskill_s2c);
        
        MessageManager.Instance().RegisterListener(msg_class.add_ballbuff_s2c.MSGID, handle_add_ballbuff_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_ballbuff_s2c.MSGID, handle_del_ballbuff_s2c);

        // The clothes messages use the same init, use, add and del set as skins, but under their
        // own message classes and handlers.
        MessageManager.Instance().RegisterListener(msg_class.init_clothes_s2c.MSGID, handle_init_clothes_s2c);
        MessageManager.Instance().RegisterListener(msg_class.use_clothes_s2c.MSGID, handle_use_clothes_s2c);
        MessageManager.Instance().RegisterListener(msg_class.add_clothes_s2c.MSGID, handle_add_clothes_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_clothes_s2c.MSGID, handle_del_clothes_s2c);

        // add_speed_skill_s2c, before_merge_s2c and spit_bullet_s2c are each routed separately
        // from merge_ball_s2c and spit_skill_s2c above.
        MessageManager.Instance().RegisterListener(msg_class.add_speed_skill_s2c.MSGID, handle_add_speed_skill_s2c);

        

        MessageManager.Instance().RegisterListener(msg_class.before_merge_s2c.MSGID, handle_before_merge_s2c);
        
        MessageManager.Instance().RegisterListener(msg_class.spit_bullet_s2c.MSGID, handle_spit_bullet_s2c);

        // request_voice_chat_s2c has a handler separate from voice_chat_s2c, so the two message
        // types can be handled independently.
        MessageManager.Instance().RegisterListener(msg_class.request_voice_chat_s2c.MSGID, handle_request_voice_chat_s2c);

        MessageManager.Instance().RegisterListener(msg_class.notice_value_s2c.MSGID, handle_notice_value_s2c);

        // Each registration in this run stands alone, with no link to its neighbours in the code.
        MessageManager.Instance().RegisterListener(msg_class.require_again_s2c.MSGID, handle_require_again_s2c);

        MessageManager.Instance().RegisterListener(msg_class.hiding_skill_s2c.MSGID, handle_hiding_skill_s2c);
        // client_offline_s2c and client_online_s2c are registered as a pair with separate
        // handlers, so one message type can be dispatched without the other.
        MessageManager.Instance().RegisterListener(msg_class.client_offline_s2c.MSGID, handle_client_offline_s2c);
        MessageManager.Instance().RegisterListener(msg_class.client_online_s2c.MSGID, handle_client_online_s2c);

        MessageManager.Instance().RegisterListener(msg_class.skill_sing_s2c.MSGID, handle_skill_sing_s2c);

        // up_timerskin_s2c sits apart from the other skin registrations but is dispatched the same
        // way, by its own MSGID.
        MessageManager.Instance().RegisterListener(msg_class.up_timerskin_s2c.MSGID, handle_up_timerskin_s2c);

        // The mall, skin purchase and removal, synthesis and evolution replies are registered
        // here, followed by the item and box groups.
        MessageManager.Instance().RegisterListener(msg_class.init_mall_s2c.MSGID, handle_init_mall_s2c);
        MessageManager.Instance().RegisterListener(msg_class.buymall_id_s2c.MSGID, handle_buymall_id_s2c);
        MessageManager.Instance().RegisterListener(msg_class.buy_skin_s2c.MSGID, handle_buy_skin_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_skin_s2c.MSGID, handle_del_skin_s2c);
        MessageManager.Instance().RegisterListener(msg_class.synthesis_s2c.MSGID, handle_synthesis_s2c);
        MessageManager.Instance().RegisterListener(msg_class.evolution_s2c.MSGID, handle_evolution_s2c);

        MessageManager.Instance().RegisterListener(msg_class.init_items_s2c.MSGID, handle_init_items_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_item_s2c.MSGID, handle_update_item_s2c);
        
        // The box messages cover init, add, del, open and open_box_time. special_box_s2c below is
        // a separate message class.
        MessageManager.Instance().RegisterListener(msg_class.init_box_s2c.MSGID, handle_init_box_s2c);
        MessageManager.Instance().RegisterListener(msg_class.add_box_s2c.MSGID, handle_add_box_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_box_s2c.MSGID, handle_del_box_s2c);
        MessageManager.Instance().RegisterListener(msg_class.open_box_s2c.MSGID, handle_open_box_s2c);
        MessageManager.Instance().RegisterListener(msg_class.open_box_time_s2c.MSGID, handle_open_box_time_s2c);

        MessageManager.Instance().RegisterListener(msg_class.special_box_s2c.MSGID, handle_special_box_s2c);

        // other_login_s2c has its own handler, separate from role_login_s2c and
        // role_login_auth_s2c registered elsewhere in this method.
        MessageManager.Instance().RegisterListener(msg_class.other_login_s2c.MSGID, handle_other_login_s2c);
        MessageManager.Instance().RegisterListener(msg_class.skill_main_ball_s2c.MSGID, handle_skill_main_ball_s2c);

        // The game data and result queries come next. Note that get_all_gameresult_s2c is routed
        // to handle_get_all_gamesult_s2c, a name that does not mirror the message class.
        MessageManager.Instance().RegisterListener(msg_class.get_gamedata_s2c.MSGID, handle_get_gamedata_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_gameresult_s2c.MSGID, handle_get_gameresult_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_all_gameresult_s2c.MSGID, handle_get_all_gamesult_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_grade_score_s2c.MSGID, handle_get_grade_score_s2c);

        // regist_check_account_s2c and regist_account_s2c are registered as two separate replies,
        // each with its own handler.
        MessageManager.Instance().RegisterListener(msg_class.regist_check_account_s2c.MSGID, handle_regist_check_account_s2c);
        MessageManager.Instance().RegisterListener(msg_class.regist_account_s2c.MSGID, handle_regist_account_s2c);

        //Charge
        MessageManager.Instance().RegisterListener(msg_class.charge_s2c.MSGID, handle_charge_s2c);

        // chargeserver_s2c is distinct from charge_s2c above and from ischarge_ok_s2c and
        // charge_monthcard_s2c below. Each charge-related message has its own handler.
        MessageManager.Instance().RegisterListener(msg_class.chargeserver_s2c.MSGID, handle_chargeserver_s2c);

        //退出登录认证
        MessageManager.Instance().RegisterListener(msg_class.role_logout_s2c.MSGID, handle_role_logout_s2c);

        // This is the HTTP heartbeat, registered separately from heart_beat_s2c near the top.
        MessageManager.Instance().RegisterListener(msg_class.http_heart_beat_s2c.MSGID, handle_http_heart_beat_s2c);
        //修改密码
        MessageManager.Instance().RegisterListener(msg_class.change_passwd_s2c.MSGID, handle_change_passwd_s2c);
        //退出房间
        MessageManager.Instance().RegisterListener(msg_class.out_room_s2c.MSGID, handle_out_room_s2c);

        // change_grade_s2c is separate from get_grade_score_s2c, rank_grade_s2c and the
        // grade-match messages.
        MessageManager.Instance().RegisterListener(msg_class.change_grade_s2c.MSGID, handle_change_grade_s2c);

        // The handler name drops the underscore: ischarge_ok_s2c goes to handle_ischargeok_s2c.
        MessageManager.Instance().RegisterListener(msg_class.ischarge_ok_s2c.MSGID, handle_ischargeok_s2c);

        //登录公共通知
        MessageManager.Instance().RegisterListener(msg_class.server_notice_s2c.MSGID, handle_server_notice_s2c);

        // broadcast_chat_s2c is separate from chat_s2c and watch_chat_s2c, which are registered
        // later.
        MessageManager.Instance().RegisterListener(msg_class.broadcast_chat_s2c.MSGID, handle_broadcast_chat_s2c);

        // The handler omits the _s2c suffix: join_room_errorkey_s2c goes to
        // handle_join_room_errorkey.
        MessageManager.Instance().RegisterListener(msg_class.join_room_errorkey_s2c.MSGID, handle_join_room_errorkey);

        // The mail messages init_mail_s2c, op_mail_s2c and sync_mail_s2c are routed to three
        // separate handlers.
        MessageManager.Instance().RegisterListener(msg_class.init_mail_s2c.MSGID, handle_init_mail_s2c);
        MessageManager.Instance().RegisterListener(msg_class.op_mail_s2c.MSGID, handle_op_mail_s2c);
        MessageManager.Instance().RegisterListener(msg_class.sync_mail_s2c.MSGID, handle_sync_mail_s2c);

        MessageManager.Instance().RegisterListener(msg_class.use_cdkey_s2c.MSGID, handle_use_cdkey_s2c);

        // firstcharge_reward_s2c and reset_passwd_s2c share a block but are otherwise unrelated
        // registrations.
        MessageManager.Instance().RegisterListener(msg_class.firstcharge_reward_s2c.MSGID, handle_firstcharge_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.reset_passwd_s2c.MSGID, handle_reset_passwd_s2c);

        //Rank grade
        MessageManager.Instance().RegisterListener(msg_class.rank_grade_s2c.MSGID, handle_rank_grade_s2c);

        //排行榜 吃球数
        MessageManager.Instance().RegisterListener(msg_class.rank_eatnum_s2c.MSGID, handle_rank_eatnum_s2c);
        // view_role_s2c is registered among the ranking messages but is keyed only by its own
        // MSGID.
        MessageManager.Instance().RegisterListener(msg_class.view_role_s2c.MSGID, handle_view_role_s2c);

        //竞赛相关协议
        MessageManager.Instance().RegisterListener(msg_class.over_athletics_s2c.MSGID, handle_over_athletics_s2c);
        // moneywar_time_s2c is grouped with the competition message over_athletics_s2c above it,
        // with a separate handler.
        MessageManager.Instance().RegisterListener(msg_class.moneywar_time_s2c.MSGID, handle_moneywar_time_s2c);

        //关注，粉丝
        MessageManager.Instance().RegisterListener(msg_class.attention_s2c.MSGID, handle_attention_s2c);
        // The attention and fans messages continue here. del_attention_s2c below is routed to
        // handle_delattention_s2c, without the underscore.
        MessageManager.Instance().RegisterListener(msg_class.attention_list_s2c.MSGID, handle_attention_list_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_attention_s2c.MSGID, handle_update_attention_s2c);
        MessageManager.Instance().RegisterListener(msg_class.fans_list_s2c.MSGID, handle_fans_list_s2c);
        MessageManager.Instance().RegisterListener(msg_class.find_attention_s2c.MSGID, handle_find_attention_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_fans_s2c.MSGID, handle_update_fans_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_attention_s2c.MSGID, handle_delattention_s2c);
        MessageManager.Instance().RegisterListener(msg_class.add_fans_s2c.MSGID, handle_add_fans_s2c);

        //花红包
        MessageManager.Instance().RegisterListener(msg_class.exchange_hb_s2c.MSGID, handle_exchange_hb_s2c);
        // The exchange_hb messages and broadcast_bighb_s2c each have their own handler.
        // exchange_hbb_news_s2c is registered later under its own comment.
        MessageManager.Instance().RegisterListener(msg_class.exchange_hb_log_s2c.MSGID, handle_exchange_hb_log_s2c);
        MessageManager.Instance().RegisterListener(msg_class.broadcast_bighb_s2c.MSGID, handle_broadcast_bighb_s2c);

        //关注入房
        MessageManager.Instance().RegisterListener(msg_class.follow_join_room_s2c.MSGID, handle_follow_join_room_s2c);

        //新段位赛
        MessageManager.Instance().RegisterListener(msg_class.new_grade_match_s2c.MSGID, handle_new_grade_match_s2c );
        // view_grade_match_s2c pairs with new_grade_match_s2c above. The two are separate IDs and
        // separate handlers.
        MessageManager.Instance().RegisterListener(msg_class.view_grade_match_s2c.MSGID, handle_view_grade_match_s2c);

        //分享公众平台
        MessageManager.Instance().RegisterListener(msg_class.share_web_s2c.MSGID, handle_share_web_s2c);
        // share_web_s2c and share_web_ok_s2c are two distinct replies, each dispatched to its own
        // handler.
        MessageManager.Instance().RegisterListener(msg_class.share_web_ok_s2c.MSGID, handle_share_web_ok_s2c);

        //红包日志
        MessageManager.Instance().RegisterListener(msg_class.exchange_hbb_news_s2c.MSGID, handle_exchange_hbb_news_s2c);

        //客户端冲撞
        MessageManager.Instance().RegisterListener(msg_class.surprise_move_s2c.MSGID, handle_surprise_move_s2c);
        

        //小队相关协议
        MessageManager.Instance().RegisterListener(msg_class.init_team_s2c.MSGID, handle_init_team_s2c);
        // The team messages continue here. team_kick_role_s2c and team_kick_other_s2c, and
        // team_request_out_s2c and team_request_other_out_s2c, are distinct pairs with distinct
        // handlers.
        MessageManager.Instance().RegisterListener(msg_class.team_notice_add_s2c.MSGID, handle_team_notice_add_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_ask_request_s2c.MSGID, handle_team_ask_request_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_chginfo_s2c.MSGID, handle_team_chginfo_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_request_add_s2c.MSGID, handle_team_request_add_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_join_game_s2c.MSGID, handle_team_join_game_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_kick_role_s2c.MSGID, handle_team_kick_role_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_leader_out_s2c.MSGID, handle_team_leader_out_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_request_out_s2c.MSGID, handle_team_request_out_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_kick_other_s2c.MSGID, handle_team_kick_other_s2c);
        MessageManager.Instance().RegisterListener(msg_class.team_request_other_out_s2c.MSGID, handle_team_request_other_out_s2c);

        //配置
        MessageManager.Instance().RegisterListener(msg_class.get_config_s2c.MSGID, handle_get_config_s2c);
        // get_config_s2c and set_config_s2c use separate handlers.
        MessageManager.Instance().RegisterListener(msg_class.set_config_s2c.MSGID, handle_set_config_s2c);
        
        //网页留言相关
        MessageManager.Instance().RegisterListener(msg_class.like_message_s2c.MSGID, handle_like_message_s2c);
        // The message board replies (like, reply, write, get, del and del_all) are each registered
        // on their own line.
        MessageManager.Instance().RegisterListener(msg_class.reply_message_s2c.MSGID, handle_reply_message_s2c);
        MessageManager.Instance().RegisterListener(msg_class.write_message_s2c.MSGID, handle_write_message_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_message_s2c.MSGID, handle_get_message_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_message_s2c.MSGID, handle_del_message_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_all_message_s2c.MSGID, handle_del_all_message_s2c);

        // set_black_s2c is separate from the add, del and init black_role messages registered near
        // the end of this method.
        MessageManager.Instance().RegisterListener(msg_class.set_black_s2c.MSGID, handle_set_black_s2c);

        // replay_panel_s2c and replay_notice_s2c are two separate registrations.
        MessageManager.Instance().RegisterListener(msg_class.replay_panel_s2c.MSGID, handle_replay_panel_s2c);

        MessageManager.Instance().RegisterListener(msg_class.replay_notice_s2c.MSGID, handle_replay_notice_s2c);

        MessageManager.Instance().RegisterListener(msg_class.complaint_message_s2c.MSGID, handle_complaint_message_s2c);


        // init_message_notice_s2c and write_message_notice_s2c are distinct from the board
        // messages above and are routed separately.
        MessageManager.Instance().RegisterListener(msg_class.init_message_notice_s2c.MSGID, handle_init_message_notice_s2c);
        MessageManager.Instance().RegisterListener(msg_class.write_message_notice_s2c.MSGID, handle_write_message_notice_s2c);

        // role_login_auth_s2c gets its own handler, apart from role_login_s2c at the top.
        MessageManager.Instance().RegisterListener(msg_class.role_login_auth_s2c.MSGID, handle_role_login_auth_s2c);

        //魅力值
        MessageManager.Instance().RegisterListener(msg_class.charm_info_s2c.MSGID, handle_charm_info_s2c);
        // These two handlers, and the gift handlers below, begin with a capital Handle_ while most
        // others use handle_. Search with that casing to find them.
        MessageManager.Instance().RegisterListener(msg_class.charm_rank_s2c.MSGID, Handle_charm_rank_s2c);
        MessageManager.Instance().RegisterListener(msg_class.charm_third_rank_s2c.MSGID, Handle_charm_third_rank_s2c);


        //送礼物
        MessageManager.Instance().RegisterListener(msg_class.gift_list_s2c.MSGID, Handle_gift_list_s2c);
        // send_gift_s2c is separate from receive_gift_s2c, watch_gift_s2c, watch_send_gift_s2c and
        // broadcast_send_gift_s2c, which are all registered later with their own handlers.
        MessageManager.Instance().RegisterListener(msg_class.send_gift_s2c.MSGID, Handle_send_gift_s2c);

        // charm_first_rank_s2c uses lowercase handle_, unlike the charm_rank and charm_third_rank
        // handlers above.
        MessageManager.Instance().RegisterListener(msg_class.charm_first_rank_s2c.MSGID, handle_charm_first_rank_s2c);
        MessageManager.Instance().RegisterListener(msg_class.rank_face_beautiful_s2c.MSGID, handle_rank_face_beautiful_s2c);

        // The picture messages view, add, del and init map one-to-one onto four handlers.
        MessageManager.Instance().RegisterListener(msg_class.view_picture_s2c.MSGID, handle_view_picture_s2c);
        MessageManager.Instance().RegisterListener(msg_class.add_picture_s2c.MSGID, handle_add_picture_s2c);
        MessageManager.Instance().RegisterListener(msg_class.del_picture_s2c.MSGID, handle_del_picture_s2c);
        MessageManager.Instance().RegisterListener(msg_class.init_picture_s2c.MSGID, handle_init_picture_s2c);

        // The friendly messages and receive_gift_s2c are registered together, each under its own
        // MSGID.
        MessageManager.Instance().RegisterListener(msg_class.friendly_reward_s2c.MSGID, handle_friendly_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_friendly_reward_s2c.MSGID, handle_get_friendly_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_friendly_s2c.MSGID, handle_update_friendly_s2c);
        MessageManager.Instance().RegisterListener(msg_class.receive_gift_s2c.MSGID, handle_receive_gift_s2c);

        // The month card messages init, reward and charge are three separate registrations.
        MessageManager.Instance().RegisterListener(msg_class.init_monthcard_s2c.MSGID, handle_init_monthcard_s2c);
        MessageManager.Instance().RegisterListener(msg_class.monthcard_reward_s2c.MSGID, handle_monthcard_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.charge_monthcard_s2c.MSGID, handle_charge_monthcard_s2c);

        MessageManager.Instance().RegisterListener(msg_class.ask_ingame_s2c.MSGID, handle_ask_ingame_s2c);

        // The watch messages start here and continue below.
        MessageManager.Instance().RegisterListener(msg_class.watch_join_room_s2c.MSGID, handle_watch_join_room_s2c);
        MessageManager.Instance().RegisterListener(msg_class.watch_chat_s2c.MSGID, handle_watch_chat_s2c);
        MessageManager.Instance().RegisterListener(msg_class.watch_voice_s2c.MSGID, handle_watch_voice_s2c);
        MessageManager.Instance().RegisterListener(msg_class.watch_gift_s2c.MSGID, handle_watch_gift_s2c);
        MessageManager.Instance().RegisterListener(msg_class.watch_role_die_s2c.MSGID, handle_watch_role_die_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_watch_rolenums_s2c.MSGID, handle_update_watch_rolenums_s2c);

        // The handler omits the _s2c suffix: watch_room_init_s2c goes to handle_watch_room_init.
        MessageManager.Instance().RegisterListener(msg_class.watch_room_init_s2c.MSGID, handle_watch_room_init);

        MessageManager.Instance().RegisterListener(msg_class.watch_send_gift_s2c.MSGID, handle_watch_send_gift_s2c);
        MessageManager.Instance().RegisterListener(msg_class.watch_become_gamer_s2c.MSGID, handle_watch_become_gamer_s2c);
        MessageManager.Instance().RegisterListener(msg_class.broadcast_send_gift_s2c.MSGID, handle_broadcast_send_gift_s2c);

        // watch_leave_room_s2c is separate from leave_room_s2c near the top.
        MessageManager.Instance().RegisterListener(msg_class.watch_leave_room_s2c.MSGID, handle_watch_leave_room_s2c);

        MessageManager.Instance().RegisterListener(msg_class.init_friendly_act_s2c.MSGID, handle_init_friendly_act_s2c);
        MessageManager.Instance().RegisterListener(msg_class.fireworks_s2c.MSGID, handle_fireworks_s2c);
        
        // The sevenland messages init, reward and resign are each routed to their own handler.
        MessageManager.Instance().RegisterListener(msg_class.init_sevenland_s2c.MSGID, handle_init_sevenland_s2c);
        MessageManager.Instance().RegisterListener(msg_class.sevenland_reward_s2c.MSGID, handle_sevenland_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.sevenland_resign_s2c.MSGID, handle_sevenland_resign_s2c);

        // The handler name is not plural here: items_rewards_s2c goes to handle_items_reward_s2c.
        MessageManager.Instance().RegisterListener(msg_class.items_rewards_s2c.MSGID, handle_items_reward_s2c);

        //任务
        MessageManager.Instance().RegisterListener(msg_class.init_quest_s2c.MSGID, handle_init_quest_s2c);
        MessageManager.Instance().RegisterListener(msg_class.get_quest_reward_s2c.MSGID, handle_get_quest_reward_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_quest_s2c.MSGID, handle_update_quest_s2c);


        //许愿池
        MessageManager.Instance().RegisterListener(msg_class.init_wish_s2c.MSGID, handle_init_wish_s2c);
        // The wish messages init, get, select and refresh use four separate handlers.
        MessageManager.Instance().RegisterListener(msg_class.get_wish_s2c.MSGID, handle_get_wish_s2c);
        MessageManager.Instance().RegisterListener(msg_class.select_wish_s2c.MSGID, handle_select_wish_s2c);
        MessageManager.Instance().RegisterListener(msg_class.refresh_wishs_s2c.MSGID, handle_refresh_wishs_s2c);

        //每日签到
        MessageManager.Instance().RegisterListener(msg_class.init_daysign_s2c.MSGID, handle_init_daysign_s2c);
        MessageManager.Instance().RegisterListener(msg_class.daysign_s2c.MSGID, handle_daysign_s2c);

        //充值活动
        MessageManager.Instance().RegisterListener(msg_class.init_chargeact_s2c.MSGID, handle_init_chargeact_s2c);
        MessageManager.Instance().RegisterListener(msg_class.chargeact_reward_s2c.MSGID, handle_chargeact_reward_s2c);
        // The handler name does not follow the message name: up_chargegold_s2c goes to
        // handle_up_charageact_s2c.
        MessageManager.Instance().RegisterListener(msg_class.up_chargegold_s2c.MSGID, handle_up_charageact_s2c);

        //幸运宝箱
        MessageManager.Instance().RegisterListener(msg_class.init_luck_lottery_s2c.MSGID, handle_init_luck_lottery_s2c);
        // The luck lottery messages init, draw and update are registered together.
        MessageManager.Instance().RegisterListener(msg_class.luck_lottery_s2c.MSGID, handle_luck_lottery_s2c);
        MessageManager.Instance().RegisterListener(msg_class.update_luck_lottery_s2c.MSGID, handle_update_luck_lottery_s2c);

        //头像相关
        MessageManager.Instance().RegisterListener(msg_class.get_roleicons_s2c.MSGID, handle_get_roleicons_s2c);

        //聊天相关
        MessageManager.Instance().RegisterListener(msg_class.regist_chat_s2c.MSGID, handle_regist_chat_s2c);
        // regist_chat_s2c, chat_s2c and chat_item_s2c are three distinct message classes.
        MessageManager.Instance().RegisterListener(msg_class.chat_s2c.MSGID, handle_chat_s2c);
        MessageManager.Instance().RegisterListener(msg_class.chat_item_s2c.MSGID, handle_chat_item_s2c);

        //战队相关
        MessageManager.Instance().RegisterListener(msg_class.init_zhandui_s2c.MSGID, handle_init_zhandui_s2c);
        // The zhandui group begins here and is the longest block. Each message class in it has its
        // own handler.
        MessageManager.Instance().RegisterListener(msg_class.zhandui_create_s2c.MSGID, handle_zhandui_create_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_applyadd_s2c.MSGID, handle_zhandui_applyadd_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_info_s2c.MSGID, handle_zhandui_info_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_chgicon_s2c.MSGID, handle_zhandui_chgicon_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_chgnotice_s2c.MSGID, handle_zhandui_chgnotice_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_members_s2c.MSGID, handle_zhandui_members_s2c);
        // The handler omits the _s2c suffix: zhandui_new_members_s2c goes to
        // handle_zhandui_new_members.
        MessageManager.Instance().RegisterListener(msg_class.zhandui_new_members_s2c.MSGID, handle_zhandui_new_members);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_newmember_permit_s2c.MSGID, handle_zhandui_newmember_permit_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_newmember_refuse_s2c.MSGID, handle_zhandui_newmember_refuse_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_notice_recruit_s2c.MSGID, handle_zhandui_notice_recruit_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_chgleader_s2c.MSGID, handle_zhandui_chgleader_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_newleader_s2c.MSGID, handle_zhandui_newleader_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_kick_member_s2c.MSGID, handle_zhandui_kick_member_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_invite_notice_s2c.MSGID, handle_zhandui_invite_notice_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_invite_agree_s2c.MSGID, handle_zhandui_invite_agree_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_invite_refuse_s2c.MSGID, handle_zhandui_invite_refuse_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_invite_answer_s2c.MSGID, handle_zhandui_invite_answer_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_honor_s2c.MSGID, handle_zhandui_honor_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_view_s2c.MSGID, handle_zhandui_view_s2c);
        // The handler names differ from the message names here and on the next two lines:
        // zhandui_attentions_s2c goes to handle_zhandui_attentios_s2c, and
        // zhandui_cancle_attention_s2c goes to handle_zhandui_cancle_attentions_s2c.
        MessageManager.Instance().RegisterListener(msg_class.zhandui_attentions_s2c.MSGID, handle_zhandui_attentios_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_attention_s2c.MSGID, handle_zhandui_attention_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_cancle_attention_s2c.MSGID, handle_zhandui_cancle_attentions_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_out_s2c.MSGID, handle_zhandui_out_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_list_s2c.MSGID, handle_zhandui_list_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_out_cooltime_s2c.MSGID, handle_zhandui_out_cooltime_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_rank_s2c.MSGID, handle_zhandui_rank_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_hfirst_rank_s2c.MSGID, handle_zhandui_hfirst_rank_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_newmem_apply_s2c.MSGID, handle_zhandui_newmem_apply_s2c);

        //战队赛
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_s2c.MSGID, handle_zhandui_match_s2c);
        // The zhandui match messages continue to zhandui_gameover_s2c. Each one is keyed by its
        // own MSGID.
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_start_s2c.MSGID, handle_zhandui_match_start_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_out_match_s2c.MSGID, handle_zhandui_out_match_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_kickrole_s2c.MSGID, handle_zhandui_match_kickrole_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_invite_s2c.MSGID, handle_zhandui_match_invite_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_tell_invite_s2c.MSGID, handle_zhandui_match_tell_invite_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_add_role_s2c.MSGID, handle_zhandui_match_add_role_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_waiting_s2c.MSGID, handle_zhandui_match_waiting_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_out_waiting_s2c.MSGID, handle_zhandui_match_out_waiting_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_start_room_s2c.MSGID, handle_zhandui_match_start_room_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_newleader_s2c.MSGID, handle_zhandui_match_newleader_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_match_chg_gamename_s2c.MSGID, handle_zhandui_match_chg_gamename_s2c);
        MessageManager.Instance().RegisterListener(msg_class.zhandui_gameover_s2c.MSGID, handle_zhandui_gameover_s2c);
        

        //黑名单
        MessageManager.Instance().RegisterListener(msg_class.add_black_role_s2c.MSGID, handle_add_black_role_s2c);
        // The black role messages add, del and init are routed separately from set_black_s2c
        // above.
        MessageManager.Instance().RegisterListener(msg_class.del_black_role_s2c.MSGID, handle_del_black_role_s2c);
        MessageManager.Instance().RegisterListener(msg_class.init_black_roles_s2c.MSGID, handle_init_black_roles_s2c);
        //dday充值活动
        MessageManager.Instance().RegisterListener(msg_class.dday_charge_s2c.MSGID, handle_dday_charge_s2c);
        // dday_charge_s2c and get_dday_reward_s2c are the two dday registrations, each with its
        // own handler.
        MessageManager.Instance().RegisterListener(msg_class.get_dday_reward_s2c.MSGID, handle_get_dday_reward_s2c);
        //黄金圣斗士相关协议
        MessageManager.Instance().RegisterListener(msg_class.refresh_shop_s2c.MSGID, handle_refresh_shop_s2c);
        // The shop messages close the method. refresh_shop_s2c, secret_shop_buy_s2c and
        // secret_shop_s2c are three separate registrations.
        MessageManager.Instance().RegisterListener(msg_class.secret_shop_buy_s2c.MSGID, handle_secret_shop_buy_s2c);
        MessageManager.Instance().RegisterListener(msg_class.secret_shop_s2c.MSGID, handle_secret_shop_s2c);

    }

}
