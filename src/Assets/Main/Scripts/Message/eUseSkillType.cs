// use_skill_c2s 的 skillid
public enum eUseSkillType
{
    None = 0
}
