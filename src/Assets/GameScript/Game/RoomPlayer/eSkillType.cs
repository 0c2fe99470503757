// 技能表 skilltype (1 分裂 2 吐孢子 不在此列)
public enum eSkillType
{
    eSkillType_AddSpeed = 3,
    eSkillType_Hide = 4,
    eSkillType_Blast = 5,
    eSkillType_Fire = 6,
    eSkillType_Thunder = 7
}
