// 服务器的战斗目标类型 (eat_ball_s2c.targettype), 与客户端的 eBallType 同序
public enum ServerGameDefine
{
    eFightType_RoleBall,
    eFightType_SkinNeedling,
    eFightType_Spore,
    eFightType_Surprise,
    eFightType_Elment
}
