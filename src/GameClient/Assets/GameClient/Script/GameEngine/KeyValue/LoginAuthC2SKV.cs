/*
 * Key constants for platform login authentication. The vivo, Huawei and Baidu groups reuse the
 * same numbers (5001 and 5002 appear three times each), so a key only has meaning alongside its
 * platform.
 */
using BestHTTP.JSON;

public class LoginAuthC2SKV
{
    public LoginAuthC2SKV()
    {
    }

    /// H5授权码
    public const int VIVO_LOGIN_AUTHCODE = 5001;

    /// vivo账号标识
    public const int VIVO_LOGIN_ACCOUNTID = 5002;

    /// http签名
    public const int HUAWEI_LOGIN_SIGN = 5001;
    
    /// 应用ID
    public const int HUAWEI_LOGIN_APPID = 5002;

    /// 玩家ID
    public const int HUAWEI_LOGIN_PLAYERID = 5003;

    /// 时间戳
    public const int HUAWEI_LOGIN_TS = 5004;

    /// 玩家账号
    public const int HUAWEI_LOGIN_ACCOUNTID = 5005;



    //百度玩家token
    public const int BAIDU_LOGIN_AUTHCODE = 5001;

    //账号唯一标识
    public const int BAIDU_LOGIN_ACCOUNTID = 5002;

}
