// 技能表 releasetype
public enum ESkillReleaseType
{
    /// <summary>
    /// Only 0 and 1 are named; any other table value casts to an unnamed member.
    /// </summary>
    eSkillReleaseType_Extend = 0,
    eSkillReleaseType_Switch = 1
}
