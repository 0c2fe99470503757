// 战队成员列表的用途
public enum eMemberType
{
    /// <summary>
    /// Values count up from 0 without explicit numbers: View is 0 and Kick is 3.
    /// </summary>
    eMemberType_View,
    eMemberType_Check,
    eMemberType_Transfer,
    eMemberType_Kick
}
