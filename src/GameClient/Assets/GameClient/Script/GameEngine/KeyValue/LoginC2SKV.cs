/*
 * Integer key constants for login request fields; all thirteen values are distinct. Going by their
 * comments, the 2xxx keys carry login-mode flags, 3001 the queue ID and 4001 the accumulated
 * online seconds. The 5xxx keys carry account, device and SDK values.
 */
using BestHTTP.JSON;

public class LoginC2SKV
{
    public LoginC2SKV()
    {
    }

    /// 客户端登录方式 ChannelEnum
    public const int KEY_CLIENT_LOGIN_TYPE = 2001;
    /// 客户端使用标准sdk登录进行登录(中途关闭后依然使用)
    public const int CLIENT_LOING_USE_QUICKSDK = 2002;

    public const int KEY_CLIENT_UNIQUENESS = 5001;


    public const int KEY_PLATFORM_ACCOUNT = 5005;

    public const int KEY_PLATFORM_PASSWD = 5006;

    public const int KEY_CLIENT_MAC = 5007;


    /// 渠道sdk登录签名
    public const int KEY_SDK_AUTH_JSON = 5008;

    #region 排队
    //排队
    public const int KEY_CLIENT_LOGIN_QUEUEID = 3001;
    #endregion

    /// 累计在线时长 单位秒(游戏逻辑中依赖这个字段)
    public const int KEY_CLIENT_LOGIN_TIME = 4001;

    // quicksdk token
    public const int CLIENT_LOGIN_QUICKSDK_TOKEN = 5010;

    // quicksdk userid
    public const int CLIENT_LOGIN_QUICKSDK_UID = 5012;
    public const int CLIENT_LOGIN_THIRDPLAT_NAME = 5013;
    public const int CLIENT_LOGIN_THIRDPLAT_CHANNEL = 5019;
}
