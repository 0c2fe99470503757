/*
 * Plays single matches against scripted replies and checks moving, eating, skills, dying and
 * reviving, chat effects, pushes, other players, quitting and reconnecting. ToMatch merges a
 * test's replies into the Room template, enters from the hall and waits for the local ball. Ball
 * looks balls up through RoomBallMgr. Numbers pulls every number out of a sent message's text. The
 * last test drives NetworkManager directly against a local TCP listener to check the silence
 * timeout.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>In-match play (E): from the hall's single match (MainPanel/ButtonSingle -> join_room -> get_room_data).</summary>
public class ETests
{
    // 单人房间: 自己 (10001) 的球 1 在 (10,10) 重 100; 小红 (10002) 的球 2 在 (30,30) 重 20
    private const string Room = @"{
      ""join_room_c2s"": [{""msg"": ""join_room_s2c"", ""fields"": {""roomtype"": 1}}],
      ""get_room_data_c2s"": [{""msg"": ""get_room_data_s2c"", ""fields"": {""joinroomkey"": ""key-7f3a"", ""gameid"": ""g20251210"",
        ""servertime"": 1000, ""hongbaotime"": 60000, ""lifetime"": 300000, ""players"": [
          {""playerid"": 10001, ""gamename"": ""游客10001"", ""ballcolor"": 1, ""onlinestate"": 0, ""teamid"": 1,
           ""ballmovedata"": [{""weight"": 100, ""ballmovedata"": {""ballid"": 1, ""posx"": 10, ""posy"": 10}}]},
          {""playerid"": 10002, ""gamename"": ""小红"", ""ballcolor"": 2, ""onlinestate"": 0, ""teamid"": 2,
           ""ballmovedata"": [{""weight"": 20, ""ballmovedata"": {""ballid"": 2, ""posx"": 30, ""posy"": 30}}]}]}}]
    }";

    /// <summary>A single match joined from the hall; replies (a JSON object) add to or replace the room's, and
    /// push (JSON objects) comes right after the room data; the player wears that outfit (clothes.txt).</summary>
    private static Play ToMatch(string replies = "{}", string push = "", int clothes = 0)
    {
        // The template is parsed fresh on every call, so edits made here never carry over between
        // tests.
        JsonObject all = JsonNode.Parse(Room).AsObject();
        // clothes is written onto players[0], the local player. 0 is used unless a test passes an
        // outfit.
        all["get_room_data_c2s"][0]["fields"]["players"][0]["clothesid"] = clothes;
        foreach (KeyValuePair<string, JsonNode> own in JsonNode.Parse(replies).AsObject())
        {
            // A key in replies replaces the whole reply list for that message rather than
            // extending it, and a null value stays a JSON null. DeepClone is needed because a
            // JsonNode can have only one parent.
            all[own.Key] = own.Value == null ? null : own.Value.DeepClone();
        }
        // push is a comma-separated run of JSON objects wrapped into an array. Each object is
        // appended after get_room_data_s2c in the same reply list, and an empty push gives "[]"
        // and adds nothing.
        foreach (JsonNode more in JsonNode.Parse("[" + push + "]").AsArray())
        {
            all["get_room_data_c2s"].AsArray().Add(more.DeepClone());
        }
        Play play = Play.ToHall(all.ToJsonString());
        try
        {
            play.Click("UIRoot/HallPanel/MainPanel/ButtonSingle");
            // Both the local ball 1 and the game panel must exist. Five more frames then let the
            // match settle before the test starts.
            Assert.True(play.StepUntil(() => Ball(1) != null && play.Shown("UIRoot/GamePanel")));
            play.Frames(5);
        }
        catch
        {
            // If entering the match fails, the Play is disposed before rethrowing, because the
            // caller never receives it to dispose.
            play.Dispose();
            throw;
        }
        return play;
    }

    private static RoomBall Ball(ushort id)
    {
        // Returns null instead of throwing when no room ball manager exists yet, so StepUntil
        // conditions can poll it before the match begins.
        return RoomBallMgr.Instance() == null ? null : RoomBallMgr.Instance().GetRoomBall(id);
    }

    private static float[] Numbers(string data)
    {
        List<float> numbers = new List<float>();
        // Matches optionally signed integers and decimals in order of appearance. For example,
        // "(2312,1,501,)" gives [2312, 1, 501].
        foreach (Match m in Regex.Matches(data, @"-?\d+(\.\d+)?"))
        {
            numbers.Add(float.Parse(m.Value));
        }
        return numbers.ToArray();
    }

    [Fact]
    public void E1_Move()
    {
        using (Play play = ToMatch(@"{""role_move_pos_c2s"": [{""msg"": ""role_move_pos_s2c"", ""fields"": {""posinfo"": [{""ballid"": 1, ""posx"": 11, ""posy"": 60}]}}]}"))
        {
            play.Press("UIRoot/GamePanel");
            play.Drag(60, 0);
            play.Release();
            // (msgid,[(ball,x,y,),][(ball,x to,y to,),]): the joystick's way, to the right
            float[] move = Numbers(play.Recv("role_move_pos_c2s"));
            // The numbers come out as msgid, ball, x, y, ball, x to, y to, so move[2] is the
            // current x and move[5] the target x. Messages are read until the target lies more
            // than 5 to the right; x 10 with x to 16 passes. move[4], the target's ball, must then
            // be 1.
            while (move[5] <= move[2] + 5f)
            {
                move = Numbers(play.Recv("role_move_pos_c2s"));
            }
            Assert.Equal(1f, move[4]);
            // 服务器的回包让球朝它给的点 (11,60) 走
            play.Frames(30);
            // The drag was horizontal, so a y above 15 after 30 frames, starting from y 10, comes
            // from the reply's target (11,60).
            Assert.True(Ball(1).transform.position.y > 15f);
        }
    }

    [Fact]
    public void E2_Eat()
    {
        // Food 501 at (10.2,10.1) lies right beside ball 1 at (10,10), while 502 at (60,40) is far
        // off. The first eat request must name 501 with no input from the test.
        string food = @"{""msg"": ""create_element_s2c"", ""fields"": {""elementdata"": [
            {""id"": 501, ""type"": 0, ""posx"": 10.2, ""posy"": 10.1, ""weight"": 1}, {""id"": 502, ""type"": 0, ""posx"": 60, ""posy"": 40, ""weight"": 1}]}}";
        using (Play play = ToMatch(@"{""eat_ball_c2s"": [{""msg"": ""eat_ball_s2c"", ""fields"": {""eatballid"": ""$eatballid"", ""targetballid"": ""$targetballid"", ""targettype"": 4, ""weight"": 120}}]}", food))
        {
            Assert.Equal("(2312,1,501,)", play.Recv("eat_ball_c2s"));
            // The weight starts at 100. The wait skips both that value and empty text; the shown
            // weight may then lag at 119 or reach the reply's 120.
            Assert.True(play.StepUntil(() => play.Text("UIRoot/GamePanel/Weight") != "100" && play.Text("UIRoot/GamePanel/Weight") != string.Empty));
            Assert.InRange(int.Parse(play.Text("UIRoot/GamePanel/Weight")), 119, 120);
        }
    }

    /// <summary>
    /// Shared split reply: ball 3 appears at (11,10) beside ball 1, and each ends at weight 50.
    /// </summary>
    private const string Split = @"""use_skill_c2s"": [{""msg"": ""split_skill_s2c"", ""fields"": {""skillid"": 1, ""playerid"": 10001,
        ""splitskillballs"": [{""fatherballid"": 1, ""selfballid"": 3, ""posx"": 11, ""posy"": 10, ""weight"": 50, ""fatherweight"": 50}]}}]";

    [Fact]
    public void E3_Split()
    {
        using (Play play = ToMatch("{" + Split + "}"))
        {
            play.Click("UIRoot/GamePanel/Skills/Division");
            Assert.StartsWith("(2318,1,[(1,[(", play.Recv("use_skill_c2s"));
            Assert.True(play.StepUntil(() => Ball(3) != null));
            // After the split the main player owns two balls, and the father keeps the reply's
            // fatherweight of 50.
            Assert.Equal(2, RoomPlayerMgr.Instance().GetMainRoomPlayer().GetPlayerCount());
            Assert.Equal(50f, Ball(1).GetWeight());
        }
    }

    [Fact]
    public void E4_Spit()
    {
        using (Play play = ToMatch(@"{""spit_skill_c2s"": [{""msg"": ""spit_skill_s2c"", ""fields"": {""playerid"": 10001,
            ""spitskillballs"": [{""fatherballid"": 1, ""selfballid"": 801, ""posx"": 20, ""posy"": 10, ""weight"": 10, ""fatherweight"": 90}]}}]}"))
        {
            play.Click("UIRoot/GamePanel/Skills/Spit");
            Assert.StartsWith("(2333,0,[(1,(", play.Recv("spit_skill_c2s"));
            // Spore 801 must appear among the spore manager's children. The weight then drops to
            // the reply's fatherweight of 90, shown as 89 or 90.
            Assert.True(play.StepUntil(() => System.Array.Exists(SporeMgr.Instance().GetComponentsInChildren<Spore>(), s => s.BallID == 801)));
            Assert.True(play.StepUntil(() => play.Text("UIRoot/GamePanel/Weight") == "89" || play.Text("UIRoot/GamePanel/Weight") == "90"));
            // 按住吐孢子键: 每隔一会儿再吐一次
            play.Frames(10);
            // While the spit button is held, three more spit requests must arrive before release.
            play.Press("UIRoot/GamePanel/Skills/Spit");
            play.Recv("spit_skill_c2s");
            play.Recv("spit_skill_c2s");
            play.Recv("spit_skill_c2s");
            play.Release();
        }
    }

    [Fact]
    public void E5_Merge()
    {
        using (Play play = ToMatch("{" + Split + @", ""merge_ball_c2s"": [{""msg"": ""merge_ball_s2c"", ""fields"": {""ballid"": ""$ballid"", ""weight"": 100, ""eatballids"": ""$eatballids"", ""playerid"": 10001}}]}"))
        {
            play.Click("UIRoot/GamePanel/Skills/Division");
            Assert.True(play.StepUntil(() => Ball(3) != null));
            // 分身的合并冷却过后, 两个相碰的球合成一个
            string merge = play.Recv("merge_ball_c2s");
            // Balls 1 and 3 start only 1 apart, at (10,10) and (11,10), so either one may survive
            // the merge. Both message orders are therefore accepted.
            Assert.True(merge == "(2323,1,[3,])" || merge == "(2323,3,[1,])", merge);
            // The merge reply leaves one ball at weight 100, shown as 99 or 100.
            Assert.True(play.StepUntil(() => RoomPlayerMgr.Instance().GetMainRoomPlayer().GetPlayerCount() == 1));
            Assert.True(play.StepUntil(() => play.Text("UIRoot/GamePanel/Weight") == "99" || play.Text("UIRoot/GamePanel/Weight") == "100"));
        }
    }

    [Fact]
    public void E6_OutfitSkills()
    {
        // Each row holds the outfit id, the skill button under ActiveSkills, the message that
        // button must send, and the expected start of that message.
        string[][] outfits =
        {
            new[] { "1", "Extend", "add_speed_skill_c2s", "(2331,1,)" },
            new[] { "2", "SwithSkill", "hiding_skill_c2s", "(2340,1,)" },
            new[] { "3", "Extend", "spit_bullet_c2s", "(2336,1,(" },
            new[] { "4", "Extend", "fireskill_c2s", "(2381," },
            new[] { "5", "Extend", "thunderskill_c2s", "(2383," },
        };
        foreach (string[] outfit in outfits)
        {
            // A fresh Play per outfit restarts the match with that clothesid. Only
            // add_speed_skill_c2s is scripted, so only outfit 1 gets a reply; the other outfits
            // check just the sent request.
            using (Play play = ToMatch(@"{""add_speed_skill_c2s"": [{""msg"": ""add_speed_skill_s2c"", ""fields"": {""playerid"": 10001, ""skillid"": 3, ""ballid"": 1, ""weight"": 90}}]}", "", int.Parse(outfit[0])))
            {
                Assert.True(play.StepUntil(() => play.Find("UIRoot/GamePanel/Skills/ActiveSkills/" + outfit[1]).activeInHierarchy));
                play.Click("UIRoot/GamePanel/Skills/ActiveSkills/" + outfit[1]);
                Assert.StartsWith(outfit[3], play.Recv(outfit[2]));
                if (outfit[0] == "1")
                {
                    Assert.True(play.StepUntil(() => play.Text("UIRoot/GamePanel/Weight") == "89" || play.Text("UIRoot/GamePanel/Weight") == "90"));
                    // Outfit 1's reply sets ball 1 to weight 90, and the button's cooldown must
                    // then read 10.
                    Assert.Equal("10", play.Text("UIRoot/GamePanel/Skills/ActiveSkills/Extend/CD/Text"));
                }
            }
        }
    }

    [Fact]
    public void E7_DieAndRevive()
    {
        // 分裂时撞上了小红: 被吃掉, 5 秒后复活
        using (Play play = ToMatch(@"{""use_skill_c2s"": [{""msg"": ""eat_ball_s2c"", ""fields"": {""eatballid"": 2, ""targetballid"": 1, ""targettype"": 0, ""weight"": 120, ""eatlifes"": 1, ""targetlifes"": 0}},
            {""msg"": ""die_s2c"", ""fields"": {""gamename"": ""小红""}}],
          ""recover_life_c2s"": [{""msg"": ""recover_life_s2c"", ""fields"": {""playerid"": 10001, ""recoverball"": {""weight"": 10, ""ballmovedata"": {""ballid"": 4, ""posx"": 120, ""posy"": 80}}}}]}"))
        {
            // The split click is only the trigger. Its scripted reply is the other ball eating
            // ball 1, followed by die_s2c, not a split.
            play.Click("UIRoot/GamePanel/Skills/Division");
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/RelivePanel")));
            Assert.Equal("小红", play.Text("UIRoot/RelivePanel/Name"));
            Assert.Equal("5", play.Text("UIRoot/RelivePanel/Time"));
            // The eater, ball 2, takes the reply's weight of 120.
            Assert.Equal(120f, Ball(2).GetWeight());
            Assert.Equal("(2315,)", play.Recv("recover_life_c2s"));
            // After the revive request, ball 4 appears at (120,80) and the relive panel closes.
            // Positions are compared to 1 decimal place.
            Assert.True(play.StepUntil(() => Ball(4) != null && !play.Shown("UIRoot/RelivePanel")));
            Assert.Equal(120f, Ball(4).transform.position.x, 1);
            Assert.Equal(80f, Ball(4).transform.position.y, 1);
            Assert.False(RoomPlayerMgr.Instance().GetMainRoomPlayer().Die);
        }
    }

    [Fact]
    public void E8_Emoji()
    {
        // This replaces the join_room_c2s reply so that init_skin_s2c, which lists emoji 41,
        // arrives before join_room_s2c.
        using (Play play = ToMatch(@"{""join_room_c2s"": [{""msg"": ""init_skin_s2c"", ""fields"": {""used_skinids"": [1], ""all_skinids"": [1, 41], ""emojis"": [41]}},
            {""msg"": ""join_room_s2c"", ""fields"": {""roomtype"": 1}}],
          ""use_emoji_c2s"": [{""msg"": ""use_emoji_s2c"", ""fields"": {""playerid"": 10001, ""emojiid"": ""$emojiid""}}]}"))
        {
            play.Click("UIRoot/GamePanel/LeftCtrl/Button");
            play.Click("UIRoot/GamePanel/LeftCtrl/EmojiCtrl/ButtonCur");
            Assert.Equal("(2368,41,)", play.Recv("use_emoji_c2s"));
            // 表情的外观不在打包的资源里: 看球上的表情组件正显示着 41
            FieldInfo shown = typeof(EmojiComponent).GetField("m_nEmojiID", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(play.StepUntil(() => (int)shown.GetValue(Ball(1).m_emojiComponent) == 41));
        }
    }

    [Fact]
    public void E9_Fireworks()
    {
        using (Play play = ToMatch(@"{""fireworks_c2s"": [{""msg"": ""fireworks_s2c"", ""fields"": {""fireworktype"": ""$fireworktype"", ""result"": 0, ""playerid"": 10001, ""gold"": 480}}]}"))
        {
            // The label starts at 500. After the fireworks reply's 480, both AccountInfoMgr.Gold
            // and the label must follow.
            Assert.Equal("500", play.Text("UIRoot/GamePanel/LeftCtrl/YanHuaCtrl/Left/LabelNum"));
            play.Click("UIRoot/GamePanel/LeftCtrl/YanHuaCtrl/ButtonCur");
            Assert.Equal("(2379,1,)", play.Recv("fireworks_c2s"));
            Assert.True(play.StepUntil(() => AccountInfoMgr.Instance().Gold == 480));
            Assert.Equal("480", play.Text("UIRoot/GamePanel/LeftCtrl/YanHuaCtrl/Left/LabelNum"));
        }
    }

    [Fact]
    public void E10_Voice()
    {
        using (Play play = ToMatch(@"{""request_voice_chat_c2s"": [{""msg"": ""request_voice_chat_s2c"", ""fields"": {""voiceid"": 10001}},
            {""msg"": ""voice_chat_s2c"", ""fields"": {""playerid"": 10002, ""voiceurl"": ""http://127.0.0.1/voice/10002-1.amr""}}]}"))
        {
            play.Click("UIRoot/GamePanel/ButtonTalk");
            Assert.Equal("(2338,)", play.Recv("request_voice_chat_c2s"));
            // 自己说话倒计时 5 秒; 小红的语音到了, 显示是谁在说
            Assert.Equal("5", play.Text("UIRoot/GamePanel/ButtonTalk/Text"));
            // The other player's voice_chat_s2c comes in the same reply, so the receive button
            // shows the name that playerid 10002 has in the room data.
            Assert.True(play.Shown("UIRoot/GamePanel/ButtonReceive"));
            Assert.Equal("小红", play.Text("UIRoot/GamePanel/ButtonReceive/Text"));
        }
    }

    [Fact]
    public void E11_RedPacketRain()
    {
        // 红包雨中的推送随房间的心跳回来: 自己抢到 88 元宝, 小红领先 (最后 5 秒的特效), 别的房间有人抢到大红包
        using (Play play = ToMatch(@"{""heart_beat_c2s"": [{""msg"": ""open_hongbao_s2c"", ""fields"": {""hongbaotime"": 45000, ""hongbaobi"": 88, ""level"": 2, ""broadcast_roleid"": 10001, ""broadcast_hongbaobi"": 88}},
            {""msg"": ""over_athletics_5s_s2c"", ""fields"": {""roleid"": 10002, ""lefttime"": 5000}},
            {""msg"": ""broadcast_bighb_s2c"", ""fields"": {""gameid"": ""g20251209"", ""gamename"": ""阿强"", ""hbbi"": 666}}]}"))
        {
            // All three pushes answer the room heartbeat, so the test waits rather than clicking.
            // The notice and CurHongBao come from open_hongbao_s2c, and the banner from
            // broadcast_bighb_s2c.
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/GamePanel/HongBaoNotice")));
            Assert.Equal("恭喜您获得了<color=#E7FF0EFF>88</color>个元宝", play.Text("UIRoot/GamePanel/HongBaoNotice/Text"));
            Assert.Equal(88u, AccountInfoMgr.Instance().CurHongBao);
            Assert.True(play.Shown("UIRoot/BroadHB"));
            Assert.Equal("恭喜玩家<color=#3DFFE7FF>阿强</color>获得了<color=#E7FF0EFF>666</color>个元宝", play.Text("UIRoot/BroadHB/Mask/Text"));
            FieldInfo buffs = typeof(BuffComponent).GetField("m_listBuffs", BindingFlags.NonPublic | BindingFlags.Instance);
            // m_listBuffs is private and read by reflection. After over_athletics_5s_s2c names
            // role 10002, that player's ball 2 must gain a buff whose effect id is 18.
            Assert.True(play.StepUntil(() => ((List<BuffIns>)buffs.GetValue(Ball(2).m_buffComponent)).Exists(b => b.m_ptEffect.id == 18)));
        }
    }

    /// <summary>Whether the ball's name shows its off-line sign.</summary>
    private static bool OffLineShown(ushort ball)
    {
        // GetComponentsInChildren skips inactive objects here, so a hidden sign counts as not
        // shown.
        foreach (Transform sign in Ball(ball).GetComponentsInChildren<Transform>())
        {
            if (sign.gameObject.name == GameDefine.OFFLINESIGN)
            {
                return true;
            }
        }
        return false;
    }

    [Fact]
    public void E12_OtherPlayers()
    {
        // 开局的心跳回来时阿强进了房间, 小红掉线; 分裂之后小红回来, 阿强离开
        using (Play play = ToMatch(@"{""heart_beat_c2s"": [{""msg"": ""other_join_room_s2c"", ""fields"": {""player"": {""playerid"": 10003, ""gamename"": ""阿强"", ""ballcolor"": 3, ""onlinestate"": 0, ""teamid"": 3,
                ""ballmovedata"": [{""weight"": 30, ""ballmovedata"": {""ballid"": 5, ""posx"": 60, ""posy"": 60}}]}}},
            {""msg"": ""client_offline_s2c"", ""fields"": {""playerid"": 10002}}],
          ""use_skill_c2s"": [{""msg"": ""client_online_s2c"", ""fields"": {""playerid"": 10002}},
            {""msg"": ""leave_room_s2c"", ""fields"": {""ballid"": [5], ""playerid"": 10003, ""flag"": 0}}]}"))
        {
            // The heartbeat brings ball 5 for the new player and the offline notice for 10002.
            // Three rank entries must exist, and the newcomer may be in any of them.
            Assert.True(play.StepUntil(() => Ball(5) != null && play.Shown("UIRoot/GamePanel/RankSingle/bg/Entries2")));
            play.Frames(5);
            Assert.Contains("阿强", new[] { 0, 1, 2 }.Select(i => play.Text("UIRoot/GamePanel/RankSingle/bg/Entries" + i + "/Text")));
            Assert.False(OffLineShown(1));
            Assert.True(OffLineShown(2));
            Assert.False(OffLineShown(5));
            // The split click only triggers the second step: 10002 comes back online and the
            // newcomer leaves with ball 5. After that the third rank entry must disappear.
            play.Click("UIRoot/GamePanel/Skills/Division");
            Assert.True(play.StepUntil(() => Ball(5) == null && !OffLineShown(2)));
            Assert.True(play.StepUntil(() => !play.Shown("UIRoot/GamePanel/RankSingle/bg/Entries2")));
        }
    }

    [Fact]
    public void E13_PauseAndQuit()
    {
        using (Play play = ToMatch(@"{""leave_room_c2s"": [{""msg"": ""leave_room_s2c"", ""fields"": {""ballid"": [1], ""playerid"": 10001, ""flag"": 0}},
            {""msg"": ""game_result_s2c"", ""fields"": {""gameid"": ""g20251210"", ""resultdata"": [
              {""rank"": 1, ""playerid"": 10001, ""gamename"": ""游客10001"", ""weight"": 100, ""icon"": 1, ""eatnum"": 12},
              {""rank"": 2, ""playerid"": 10002, ""gamename"": ""小红"", ""weight"": 20, ""icon"": 1, ""eatnum"": 3}]}}]}"))
        {
            // The sound toggle must mute AudioMgr and Continue must close the menu. Exit asks for
            // confirmation before leave_room_c2s is sent. The leave reply plus game_result_s2c
            // then open the end panel.
            play.Click("UIRoot/GamePanel/ButtonSet");
            Assert.True(play.Shown("UIRoot/InnerSetPanel"));
            play.Click("UIRoot/InnerSetPanel/one/ToggleSound");
            Assert.True(AudioMgr.Instance().SoundMute);
            play.Click("UIRoot/InnerSetPanel/one/btnCtrl/ButtonContinue");
            Assert.False(play.Shown("UIRoot/InnerSetPanel"));
            play.Click("UIRoot/GamePanel/ButtonSet");
            play.Click("UIRoot/InnerSetPanel/one/btnCtrl/ButtonExit");
            Assert.Equal("确定离开房间吗?", play.Text("UIRoot/SurePanel/Text"));
            play.Click("UIRoot/SurePanel/ButtonOK");
            Assert.Equal("(2304,)", play.Recv("leave_room_c2s"));
            Assert.True(play.StepUntil(() => play.Shown("UIRoot/EndPanel")));
            Assert.Equal("游客10001", play.Text("UIRoot/EndPanel/one/ContainerRank/PlayerSelf/Name"));
        }
    }

    [Fact]
    public void E14_AutoReconnect()
    {
        using (Play play = ToMatch(@"{""reconnet_room_c2s"": [{""msg"": ""get_room_data_s2c"", ""fields"": {""joinroomkey"": ""key-7f3a"", ""gameid"": ""g20251210"",
            ""servertime"": 9000, ""lifetime"": 292000, ""players"": [
              {""playerid"": 10001, ""gamename"": ""游客10001"", ""ballcolor"": 1, ""onlinestate"": 0, ""teamid"": 1,
               ""ballmovedata"": [{""weight"": 140, ""ballmovedata"": {""ballid"": 1, ""posx"": 40, ""posy"": 20}}]}]}}]}"))
        {
            // 切到后台, 游戏服务器那边超时没有声音, 回来时重连进房间
            play.Focus(false);
            // Staying unfocused for ROOMDELAYTIME seconds plus 300 ms leaves the game server
            // silent past its limit. Regaining focus must then show the reconnect panel and send
            // reconnet_room_c2s.
            Thread.Sleep((int)(GameDefine.ROOMDELAYTIME * 1000) + 300);
            play.Focus(true);
            Assert.True(play.Shown("UIRoot/ReconnectPanel"));
            Assert.StartsWith("(", play.Recv("reconnet_room_c2s"));
            // The reconnect data lists only the local player, with ball 1 at weight 140. Ball 2
            // must therefore be gone, and the game state must be back to in-game.
            Assert.True(play.StepUntil(() => !play.Shown("UIRoot/ReconnectPanel") && Ball(1) != null && Ball(1).GetWeight() == 140f));
            Assert.Null(Ball(2));
            Assert.Equal(eGameState.eGameState_Game, GameStateMgr.Instance().GameState);
        }
    }

    [Fact]
    public void TheGameServerTimesOutWhenSilentPastTheRoomsAnswerTime()
    {
        // Port 0 lets the system pick a free port, which is read back from LocalEndpoint for the
        // connect call.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        NetworkManager net = NetworkManager.Instance();
        bool connected = false;
        net.SendConnect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, (bool bOK) => connected = bOK);
        using (TcpClient server = listener.AcceptTcpClient())
        {
            // SpinUntil calls net.Update on every check and gives up after 5000 ms.
            Assert.True(SpinWait.SpinUntil(() => { net.Update(); return connected; }, 5000));
            Assert.False(net.HttpTimeOut());
            // The accepted client never sends anything. After ROOMDELAYTIME seconds plus 300 ms,
            // one more Update must make HttpTimeOut report true.
            Thread.Sleep((int)(GameDefine.ROOMDELAYTIME * 1000) + 300);
            net.Update();
            Assert.True(net.HttpTimeOut());
        }
        net.Clear();
        listener.Stop();
    }
}
