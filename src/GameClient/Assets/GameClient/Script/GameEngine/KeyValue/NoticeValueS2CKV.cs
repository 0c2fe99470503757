/*
 * Holds a single key constant, 5002, for announcement text.
 */
using BestHTTP.JSON;

public class NoticeValueS2CKV
{
	public NoticeValueS2CKV()
	{
	}

    /// 公告
    public const int KV_SYSTEM_STRING = 5002;

    

}
