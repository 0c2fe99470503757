// 组队邀请设置
public enum eTeamInviteType
{
}
