/*
 * Holds the client version number, 2001, as a compile-time constant.
 */
using BestHTTP.JSON;

public class ClientVersion
{
    public ClientVersion()
    {
    }

    /// 客户端版本
    public const int CLIENT_NEW_VERSION = 2001;


}
