// 技能表 skilltype
public enum eSkillType
{
    eSkillType_AddSpeed = 1,
    eSkillType_Blast = 2,
    eSkillType_Hide = 3,
    eSkillType_Fire = 4,
    eSkillType_Thunder = 5
}
