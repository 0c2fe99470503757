/*
 * Skill attribute keys, numbered differently from RoomDataValueS2CKV's same-named keys.
 */
using BestHTTP.JSON;

public class SkillValueS2CKV
{
	public SkillValueS2CKV()
	{
	}

    /// 减弱时长
    public const int KEY_ATTR_HIDING_WEAKEN = 3002;

    /// 提速距离
    public const int KEY_ATTR_ADD_SPEED = 3003;
}
