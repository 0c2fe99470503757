/*
 * Gathers game-wide tuning values, tag, layer and PlayerPrefs key names, and small helper
 * functions into one static class. The values are public static fields without const or readonly,
 * so any code can reassign them at runtime. Initializers that read other fields, such as
 * SCENE_RECT, depend on declaration order. The helpers fall into groups: weight-based formulas for
 * depth, diameter, merge cooldown and speed; Unity helpers for layers and UI height; conversion of
 * Unix-second timestamps and durations into display text; and lookups into ProtoManager tables,
 * NoticeMgr strings and TimeSynchronization for text shown to players.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameDefine
{
    public static int SERVERMSGVERSION = 10;
    // 标准屏幕像素
    public static float Standard_Width = 1920;
    /// <summary>
    /// UIScreenReset uses its own literal 1920 rather than Standard_Width, so changing these fields
    /// does not change that method's result.
    /// </summary>
    public static float Standard_Height = 1080;

    //货币图标
    public static String[] MoneyIcon = { "image_74", "image_17", "image_18", "image_13" , "image_89","image_93"};

    //心跳
    public static int CONFIG_HEART_BEAT = 3;
    public static int MAX_HEART_BEAT = 600;

    //登录
    public static short LOGIN_TAG_GUEST = 0;
    public static short LOGIN_TAG_ACCOUNT = 1;
    public static short LOGIN_TAG_PLATFORM = 2;
    public static short MIN_ACCOUNT_LENGTH = 6;
    public static short MIN_PHONE_LENGTH = 11;
    public static short MIN_PWD_LENGTH = 6;
    public static bool USE_FAST_LOGIN = true;
    public static float QUEUEQUERYTIME = 2.0f;

    //活动
    public static ulong LOTTERYDELAYFRAMES = 60;    // 动画播放延迟帧数
    public static ulong LOTTERYPLAYSPEED = 2;       // 动画播放速度

    public static string FEASTAVTIVEY_CHARGE_INFO = "累计充值达标即可获得相应奖励";
    public static string FEASTAVTIVEY_COST_INFO = "给好友送礼的贡献度达标即可获得相应奖励";
    public static string FEASTAVTIVEY_EXCHANGE_INFO = "活动期间内使用各种月饼即可换购各种道具";
    public static string FEASTAVTIVEY_LOTTERY_INFO = "使用一些钻石和占卜券可以获得更多钻石(活动结束后，占卜券会被清零)";

    // 屏幕分层
    public static int PANEL_HIGH_ORDER = 150;
    public static int PANEL_LOW_ORDER = 100;

    //音效
    public static int SOUNDBUTTONID = 2;
    public static int SOUNDCLOSEID = 3;
    public static int SOUNDDRESSID = 11;

    // 对局类型
    public static byte ROOMTYPE_SINGLE = 1;    // 单人
    public static byte ROOMTYPE_TEAM = 2;      // 队内求生
    public static byte ROOMTYPE_HONGBAO = 3;   // 抢红包
    public static byte ROOMTYPE_SHENGCUN = 4; // 生存
    public static byte ROOMTYPE_ZDMATCH = 5;    // 组队赛

    // 加载等待时间 其他玩家
    public static float ROOMDELAYTIME = 3f;
    // 加载等待时间 主玩家
    public static float ROOMRECONNECTTIME = 10f;
    // 对局时长(秒)
    public static float BATTLETIME = 720f;

    //最大断线重入对局次数
    public static ushort ReconnectTimes = 10;
    public static ushort TRY_DOWNTIMES = 3;

    /// <summary>
    /// 月
    /// </summary>
    public static uint Q_Month = 60 * 60 * 24 *30;
    /// <summary>
    /// 日
    /// </summary>
    public static uint Q_Days = 60 * 60 * 24;
    /// <summary>
    /// 时
    /// </summary>
    public static uint Q_Hour = 60*60;
    /// <summary>
    /// 分
    /// </summary>
    public static uint Q_Min = 60;

    //filePath
    public static string FILE_SERIALIZABLE = "order.dat";

    // playerpref key
    public static string KEY_FIRSTLOGINTIME = "FirstLoginTime";
    public static string KEY_MYSTERYGOODLOGINTIME = "FirstMysteryLoginTIme";
    public static string KEY_MYSTERYREFRESHSTATE = "MysteryRefreshState";
    public static string KEY_LASTNOTICEDATE = "LastNoticeDate";
    public static string KEY_LASTSERVERNOTICEDATE = "LastServerNoticeDate";
    public static string KEY_ONCEDAYSERVERNOTICE = "OnceDayServerNotice";
    public static string KEY_LOGINMODEL = "LoginModel";
    public static string KEY_ACCOUNTID = "AccountID";
    public static string KEY_GUESTACCOUNT = "GuestAccount";
    public static string KEY_ROOMNAME = "RoomName";
    public static string KEY_PLATACCOUNT = "PlatformAccount";
    public static string KEY_PLATPWD = "PlatformPassword";
    public static string KEY_SERVERNOTICE = "ServerNoticeID";
    public static string KEY_FIRSTGUIDE = "firstGuide";
    public static string KEY_CHANNELID = "ChannelID";
    public static string KEY_GUIDEACTIVE0 = "GuideActiveDate";

    public static string KEY_SET_LISTENTYPE = "VoiceListType";
    public static string KEY_SET_CONSPRAY = "IsContinuitySpray";
    public static string KEY_SET_SOUNDMUTE = "SoundMute";
    public static string KEY_SET_MUSICMUTE = "MusicMute";
    
    // http
    public static ushort MAX_HTTPMSGID = 2000;

    //标签
    public static string TAG_PLAYER = "Player";
    public static string TAG_MAINPLAYER = "MainPlayer";
    public static string TAG_MOVEPHYSICS = "MovePhysic";
    public static string TAG_ELEMENT = "Element";
    public static string TAG_SKINNEEDLING = "SkinNeedling"; 
    public static float HeadIconSizeOfBG = 0.85f;
    public static short CustomHeadIcon = 255;
    public static ushort MAX_ELEMENT_NUM = 3000;
    public static string TAG_SPORE = "Spore";
    public static string TAG_SURPRISE = "Surprise";
    public static string TAG_BOUND = "Bound"; 
    public static string TAG_SINGLEMATERIAL = "SingleMaterial";
    public static string BOUND_LEFT = "Left";
    public static string BOUND_RIGHT = "Right";
    public static string BOUND_TOP = "Top";
    public static string BOUND_BOTTOM = "Bottom";

    //玩家层级
    public static string MAINPLAYER_LAYER = "MainPlayer";
    public static string NORMALPLAYER_LAYER = "Player";
    public static string OVERSHADOWS = "overshadows";
    public static string OFFLINESIGN = "OffLine";
    public static ushort SPIT_WEIGHT = 35;
    public static ushort SPLIT_WEIGHT = 40;
    public static ushort SPLIT_CHILDMAXCOUNT = 16;
    public static float BALL_MIN_WEIGHT = 10.0f;
    public static ushort SKINNEEDING_COUNT = 9;
    public static ushort SKINNEEDING_CHILDWEIGHTMAX = 50;
    public static float SKINNEEDING_FLYDISTANCE = 5f;
    public static float SPIT_FLY_DISTANCE = 8.5f;
    public static float DIVISION_DISTANCE = 8;
    public static float SKILLBODY_FLY_DISTANCE = 7.0f;
    public static ushort BALL_EAT_ELEMENT_CACHE_WIGHT = 180;
    public static float SCENE_WITH = 250;
    public static float SCENE_HEIGHT = 250;
    /// <summary>
    /// Built from SCENE_WITH and SCENE_HEIGHT during static initialisation, which runs in
    /// declaration order, so those two fields must stay above this line or the rect would be built
    /// from zeros. Rect is a value type copied here, so reassigning the two fields later does not
    /// update this rect.
    /// </summary>
    public static Rect SCENE_RECT = new Rect(0, 0, GameDefine.SCENE_WITH, GameDefine.SCENE_HEIGHT);
    public static float MIN_MERGE_CD = 10;

    public static float MERGEMOVETOOTHERTIME = 0.3f;
    public static float SPORETOPLAYER = 0.1f;
    public static float SPLITBALLTIME = 0.3f;


    public static float SPOREMOVESKINNEEDLINGTIME = 0.15f;
    public static float SPOREMOVETIME = 0.2f;
    public static float SPOREMOVEINITSPEED = 15.0f;
    public static float SPOREMOVEACCELERATESPEED = -3.75f;
    public static float SPOREMOVEMAXTIME = 3;

    public static float SKINNEEDINGINITSPEED = 40.0f;
    public static float SKINNEEDINGACCELERATESPEED = -5;
    public static float SKINNEEDINGMOVEMAXTIME = 2;
    public static float ROOMBALLINITSPEED = 30.0f;
    public static float ROOMBALLACCELERATESPPED = -7.0f;
    public static float ROOMBALLMOVEMAXTIME = 2.5f;
    public static float EATSKINNEEDINGCHILDFLYTIME = 0.25f;
    public static float SKILLBODYFLYTIME = 0.8f;

    public static uint SPITSKILLBALLWEIGHT = 15;

    public static float DIAMETERGROWSPEED = (5f);
    public static float DELAYTIMEGOOD = 0.1f;
    public static float DELAYTIMENORMAL = 0.2f;
    public static float DELAYTIMEBAD = 0.3f;

    public static float BALLMOVETARGETTIME = 5f;

    public static float MergePublicCD = 0;
    public static float ATTENUATION = 0.0025f;


    public static string SCENELAYERMIDDLE = "LayerMiddle";
    public static string SCENELAYERFAR = "LayerFar";
    public static float SCENEMIDDLEMOVECOEFFICIENT = 0.3f;
    public static float SCENEFARMOVECOEFFICIENT = 0.1f;
    public static float CONTINUITYDIVISIONONCETIME = 0.2f;

    public static float ELEMENTTRACK_USETIME = 0.2f;
    public static float ROOMBALLVISIBLEPARAM = (0.06f);

    public static Vector3 NAMEOFFSETINLIVEMODE = new Vector3(0, 1.17f, -0.001f);
    public static float ROOMBALLCHECKSTAYTHINGSTIME = 0.5f;
    public static float SPOREPHYSICSTIME = 0.03f;

    public static ushort ACTIVITY_BOX_SLOT = 1000;
    public static uint MAX_RESULTPLAYER_NUMBER = 35;
    public static int MAX_EMOJI_SHOWTIME = 5;
    public static int MAX_DAILYREWARD_NUM = 5;
    public static float DELAYTIME_GRADEEFFECT = 1.0f;

    public static float BROADCAST_SPEED = 100f;
    public static int MAX_HISTORY_BARRAGENUM = 5;

    public static float BarrageMoveTime = 13f;
    public static float BroadGiftMoveTime = 13f;

    public static int MaxBarrageLine = 6;
    public static uint PICTURE_BIG_SIZE = 256;
    public static uint PICTURE_SAMLL_SIZE = 64;

    public static Vector3 SCALE_PROJECTION_BASEBALL = new Vector3(1f, 1f, 1f);
    public static Vector3 SCALE_PROJECTION_SHENGYI = new Vector3(13f, 13f, 13f);
    public static Vector3 SCALE_PROJECTION_GUAGNGHUAN = new Vector3(1.5f, 1.5f, 1.5f);
    public static Vector3 SCALE_PROJECTION_WAIGUAN = new Vector3(0.8f, 0.8f, 1f);// z轴缩放1没问题
    public static Vector3 SCALE_PROJECTION_WAIGUAN_MODEL = new Vector3(0.6f, 0.6f, 1f);// z轴缩放1没问题
    public static Vector3 SCALE_PROJECTION_BAOZI = new Vector3(1f, 1f, 1f);
    public static Vector3 SCALE_PROJECTION_TUOWEI = new Vector3(1.5f, 1.5f, 1.5f);
    public static Vector3 SCALE_PROJECTION_EMOJI = new Vector3(1.5f, 1.5f, 1.5f);
    public static Vector3 SCALE_PROJECTION_SEVENLAND = new Vector3(10f, 10f, 10f);
    public static Vector3 SIZE_ELEMENT_BOXCOLLIDER = new Vector3(1f, 1f, 10f);

    public static int SHENGYI_CONTAINER_ORDER = 51;
    public static float JOYSTICK_MAX_DISTANCE = 100f;
    public static int BALLPOOLSIZE = 10;

    public static float MAXWAITTIME = 60.0f;
    public static float ZDINVITEWAITTIME = 10.0f;

    public static uint NUM_SCROLLSIGMENT = 10;

    public static int LIMIT_SEND_NUM = 100;
    public static int LIMIT_REPLY_NUM = 50;

    public static string REPLY_NAME_COLOR = "324CAEFF";
    public static float SCROLL_DETA = 0.05f;

    public static string MASKWORD_SERVER = "@qqkp@";

    public static int ImageMaxCount = 6;
    /// <summary>
    /// 15 * 1000 gives 15000 milliseconds, which is fifteen seconds.
    /// </summary>
    public static int ShowPicTimeInMillisecond = 15 * 1000;

	public static int TeamMemberNum = 4;
    // 空战系统开启否
    public static bool PointerFaction = true;
    // 开启商品城否
    public static bool IsChargeProductPanel = true;

    /// <summary>
    /// Counts how many started 600-second blocks a duration spans, rounding up: 0 gives 0, 600
    /// gives 1, 601 gives 2, and 1800 gives 3.
    /// </summary>
    public static int GetCostOfTime(int nSec)
    {
        int interval = 600;
        int cost = nSec / interval;
        // A nonzero remainder means a partial block, which still counts as one more.
        cost += nSec % interval == 0 ? 0 : 1;
        return cost;
    }

    /// <summary>
    /// Linear in weight: 0 gives 1, 250 gives 0.5 and 500 gives 0, and anything heavier than 500
    /// gives a negative z. A heavier weight therefore always yields a smaller z than a lighter one.
    /// </summary>
    public static float GetZWithWeight(float uWight)
    {
        float z = 1 - uWight / 500.0f;	// 因为z轴小才会显示在前面,z轴近大远小,所以要乘以一个负数
        return z;
    }

    public static float GetSporeZWithWeight()
    {
        // Fixed value equal to GetZWithWeight(15), that is 1 - 15/500.
        return 0.97f;
    }

    // 根据质量计算直径
    public static float ComputeDiameter(float weight)
    {
        // Diameter grows with the square root of weight: 10 gives 1, 40 gives 2 and 1000 gives 10,
        // so quadrupling the weight doubles the diameter. A negative weight yields NaN from
        // Mathf.Sqrt.
        return Mathf.Sqrt(weight / 10.0f);
    }

    // 合并最大时间
    public static float ComputeMergeCD(float weight)
    {
        // Half the square root of weight, but never below MIN_MERGE_CD (10). Weight 400 gives
        // exactly 10, weight 100 gives 5 and is lifted to 10, and weight 900 gives 15.
        return Mathf.Max(Mathf.Sqrt(weight) / 2.0f, GameDefine.MIN_MERGE_CD);
    }

    // 根据重量计算速度
    public static float ComputeBallSpeed(float nWeight, float fOperate)
    {
        // These defaults are overwritten in every branch below. Weight picks a band (up to 800, up
        // to 4990, or above), and the band values line up so the result barely jumps at the edges.
        // With fOperate 1, weight 800 gives about 0.5 + 0.449 * 10 ≈ 4.99, and weight 801 in the
        // next band gives about 0.5 + 0.786 * 5.71 ≈ 4.99. Weight 4990 gives about 1.78, as does
        // weight 5000 in the top band.
        float fRate = 0.9995f;
        float fAddRate = 6.0f;
        if (nWeight <= 800)
        {
            fRate = 0.999f;
            fAddRate = 10.0f;
        }
        else if (nWeight <= 4990)
        {
            fRate = 0.9997f;
            fAddRate = 5.71f;
        }
        else
        {
            fRate = 0.99995f;
            fAddRate = 1.64f;
        }

        // fOperate scales only the decaying part, so speed is 0.5 when fOperate is 0 and falls
        // toward 0.5 as weight grows.
        return 0.5f + Mathf.Pow(fRate, nWeight) * fOperate * fAddRate;
    }

    /// <summary>
    /// Recurses depth-first through the whole hierarchy, giving the object and every descendant the
    /// same layer; the layer name is resolved again on each call.
    /// </summary>
    public static void SetObjsLayer(GameObject obj, string strLayer)
    {
        obj.layer = LayerMask.NameToLayer(strLayer);
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            SetObjsLayer(obj.transform.GetChild(i).gameObject, strLayer);
        }
    }

    /// <summary>
    /// Replaces each masked word from the ProtoManager table as a whole with a single '*', whatever
    /// its length, so 'abcd' with masked word 'bc' becomes 'a*d'. Words are applied one after
    /// another, in dictionary enumeration order, to the already-replaced text. Null or empty input
    /// returns an empty string, not null.
    /// </summary>
    public static string RepMaskChar(string strSource)
    {
        string strRes = string.Empty;
        if (string.IsNullOrEmpty(strSource))
        {
            return strRes;
        }
        Dictionary<int, Protomaskingword> mapData = Singleton<ProtoManager>.instance.ProtoMaskwordTable.get();
        strRes = strSource;
        foreach (KeyValuePair<int, Protomaskingword> pair in mapData)
        {
            if (strRes.Contains(pair.Value.word))
            {
                strRes = strRes.Replace(pair.Value.word, "*");
            }
        }
        return strRes;
    }

    // 适应屏幕宽度
    public static void UIScreenReset(Transform tf)
    {
        // Keeps the 1920 reference width and sets only the height so the panel has the screen's
        // aspect ratio: a 1920x1080 screen gives 1080, and a 2400x1080 screen gives 864. The x
        // size is left as it was.
        float fSourceWidth = 1920f;
        float fWidth = 0;
        float fHeight = 0;
        fWidth = Screen.width;
        fHeight = Screen.height;
        RectTransform panelRectTransform = tf.GetComponent<RectTransform>();
        Vector2 sizeVect = panelRectTransform.sizeDelta;
        sizeVect.y = fSourceWidth * fHeight / fWidth;
        panelRectTransform.sizeDelta = sizeVect;
    }

    public static System.DateTime ConvertIntDatetime(ulong utc)
    {
        // The 1970-01-01 epoch is shifted to local time first and the seconds are added
        // afterwards, so the result is local time, not UTC.
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        startTime = startTime.AddSeconds(utc);
        return startTime;
    }

    public static string GetDateTime(ulong uTime)
    {
        // Uses the same local-time conversion as ConvertIntDatetime; HH in the format is the
        // 24-hour clock.
        string strRes = string.Empty;
        strRes = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(uTime).ToString("yyyy/MM/dd HH:mm:ss");
        return strRes;
    }

    /// <summary>
    /// 时间转换显示格式
    /// </summary>
    /// <param name="uTime">距离1970的秒数</param>
    /// <returns></returns>
    public static string GetDateTimeShortToMinute(ulong uTime)
    {
        // Same conversion as GetDateTime, but with dashes and no seconds.
        string strRes = string.Empty;
        strRes = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(uTime).ToString("yyyy-MM-dd HH:mm");
        return strRes;
    }
    
    /// <summary>
    /// 时间转换显示时分秒格式
    /// </summary>
    /// <param name="uTime">距离1970的秒数</param>
    /// <returns></returns>
    public static string GetDateTimeHourMinSecond(ulong uTime)
    {
        // Same conversion, keeping only the local time of day and dropping the date.
        string strRes = string.Empty;
        strRes = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1)).AddSeconds(uTime).ToString("HH:mm:ss");
        return strRes;
    }

    public static string TransLateLeftTime(ulong uTime)
    {
        // Hours are not wrapped at 24: 3725 gives 01:02:05 and 90000 gives 25:00:00. d2 pads each
        // part to at least two digits.
        ulong hour = uTime / (60 * 60);
        ulong min = uTime % (60 * 60) / 60;
        ulong sec = uTime % 60;
        string strRes = string.Format("{0:d2}:{1:d2}:{2:d2}", hour, min, sec);
        return strRes;
    }

    public static string GetHeadIconName(ulong uPlayerID)
    {
        // A player ID of 42 gives Head_42.png.
        return "Head_" + uPlayerID + ".png";
    }


    public static string NameSpitInstance(string str)
    {
        // Cuts the string at the first ' (Instance)', so 'Ball (Instance)' becomes 'Ball'. The
        // index must be above 0, so a string that starts with the suffix, or lacks it, comes back
        // unchanged.
        int index = str.IndexOf(" (Instance)");
        if (index > 0)
        {
            return str.Substring(0,index);
        }
        return str;
    }

    //解析公会审核条件
    public static string GetConditionString(ushort ucheckType,ushort uGrade)
    {
        // Builds two lines joined by a newline. The first comes from the check type: 0 means no
        // review and any other value means review needed. The second comes from the grade: 0 means
        // no grade requirement, otherwise it is the grade's name from the ProtoManager grade table
        // followed by a suffix.
        string strRes = string.Empty;
        if (ucheckType == 0)
        {
            strRes = strRes + "无需通过审核";
        }
        else
        {
            strRes = strRes + "需要通过审核";
        }
        strRes = strRes + "\n";
        if (uGrade == 0)
        {
            strRes = strRes + "无段位要求";
        }
        else
        {
            Protograde dataGrade = Singleton<ProtoManager>.instance.ProtoGradeTable.get((Int16)uGrade);
            strRes = strRes + dataGrade.name;
            strRes = strRes + "段位以上";
        }
        return strRes;
    }

    #region 翻译类
    // 状态转字符
    public static string EnCodeStateToString(byte state)
    {
        // Codes 0 to 3 map to online, in a team, in a game and offline; any other byte falls to
        // the unknown text.
        switch (state)
        {
            case 0:
                return "在线";
            case 1:
                return "组队中";
            case 2:
                return "游戏中";
            case 3:
                return "离线";
            default:
                return "未知";
        }
    }
    // 状态转字符
    public static string EncodePlayerState(ushort uID,List<uint> listData)
    {
        // Only uID 1 is handled; any other ID returns the unknown text without reading listData.
        // For uID 1, listData[0] is a Unix-second time compared with the server timestamp. The
        // elapsed time is shown, truncated, in the largest unit it strictly exceeds (a month
        // counts as 30 days). So 90000 seconds gives 1 day, exactly 3600 is not over an hour and
        // gives 60 minutes, and 60 seconds or less reads as just played.
        string strRes = "未知";

        if (uID == 1) //组队赛
        {
            uint uTeamTime = listData[0];
            // A time ahead of the server clock is treated as just played, which also keeps the
            // unsigned subtraction below from wrapping.
            if (TimeSynchronization.ServerTimestamp < uTeamTime)
            {
                strRes =  "刚刚进行了一场比赛";
            }
            else
            {
                ulong uOffTime = TimeSynchronization.ServerTimestamp - uTeamTime;
                if (uOffTime > GameDefine.Q_Month)
                {
                    strRes = string.Format("{0:d}个月之前进行了一场比赛",uOffTime/GameDefine.Q_Month);
                }
                else if (uOffTime > GameDefine.Q_Days)
                {
                    strRes = string.Format("{0:d}天之前进行了一场比赛", uOffTime / GameDefine.Q_Days);
                }
                else if (uOffTime > GameDefine.Q_Hour)
                {
                    strRes = string.Format("{0:d}个小时之前进行了一场比赛", uOffTime / GameDefine.Q_Hour);
                }
                else if (uOffTime > GameDefine.Q_Min)
                {
                    strRes = string.Format("{0:d}分钟之前进行了一场比赛", uOffTime / GameDefine.Q_Min);
                }
                else
                {
                    strRes = "刚刚进行了一场比赛";
                }
            }
        }
        
        return strRes;
    }
    #endregion

    #region 客户端代码
    /// <summary>
    /// Maps each skin animation type to a clip name. Several types share one name (WipeMouth uses
    /// the Happy clip and BeEaten the Nervous clip), so a name does not lead back to a single type.
    /// </summary>
    public static Dictionary<eSkinAnimType, string> m_dicSkinAnim = new Dictionary<eSkinAnimType, string>()
    {
        {eSkinAnimType.eSkinAnimType_Normal,"ceshistand"},
        {eSkinAnimType.eSkinAnimType_Nervous,"ceshisad"},
        {eSkinAnimType.eSkinAnimType_Happy,"ceshihappy"},
        {eSkinAnimType.eSkinAnimType_WipeMouth,"ceshihappy"},
        {eSkinAnimType.eSkinAnimType_BeEaten,"ceshisad"},
    };

    public static string GetFaceScoreDiscirbe(int nRankNo)
    {
        // Ranks map to notice IDs by band: above 100 gives 9008, 51–100 gives 9007, 21–50 gives
        // 9006, 11–20 gives 9005 and 4–10 gives 9004. Ranks 3, 2 and 1 give 9003, 9002 and 9001,
        // and 0 or negative ranks fall through to 9009.
        if (nRankNo > 100)
        {
            return NoticeMgr.Instance().GetNoticeString(9008);
        }
        else if (nRankNo > 50)
        {
            return NoticeMgr.Instance().GetNoticeString(9007);
        }
        else if (nRankNo > 20)
        {
            return NoticeMgr.Instance().GetNoticeString(9006);
        }
        else if (nRankNo > 10)
        {
            return NoticeMgr.Instance().GetNoticeString(9005);
        }
        else if (nRankNo > 3)
        {
            return NoticeMgr.Instance().GetNoticeString(9004);
        }
        else if (nRankNo == 3)
        {
            return NoticeMgr.Instance().GetNoticeString(9003);
        }
        else if (nRankNo == 2)
        {
            return NoticeMgr.Instance().GetNoticeString(9002);
        }
        else if (nRankNo == 1)
        {
            return NoticeMgr.Instance().GetNoticeString(9001);
        }
        return NoticeMgr.Instance().GetNoticeString(9009);
    }

    public static string GetChannelPayType(string strCID)
    {
        // Only channel ID "23" maps to pay type "7"; every other value, including null, gives "0".
        if (strCID == "23")
        {
            return "7";
        }
        return "0";
    }

    public static string GetAppVersion()
    {
        return AndroidInterface.GetVersionName();
    }
    #endregion

    // 游戏服连接状态 (NetManager.OnLineState): 未连接时为 0, 大厅仍在线
    public enum eNetState
    {
        eNetState_NoStart = 0,
        eNetState_On = 1
    }
}
