/*
 * Room attribute keys. The last two names recur in SkillValueS2CKV with the values 3002 and 3003,
 * so same-named keys differ.
 */
using BestHTTP.JSON;

public class RoomDataValueS2CKV
{
	public RoomDataValueS2CKV()
	{
	}

    /// 隐身bool 1:是0:否
    public const int KEY_ATTR_HIDING = 1001;
    /// 复活次数
    public const int KEY_ATTR_LIFES = 2001;

    /// 复活时长
    public const int KEY_ATTR_LIFETIME = 3001;

    /// 减弱时长
    public const int KEY_ATTR_HIDING_WEAKEN = 12001;

    /// 提速距离
    public const int KEY_ATTR_ADD_SPEED = 12002;

    
}
