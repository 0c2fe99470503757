// 照片审核状态
public enum ePhotoState
{
    /// <summary>
    /// Photo is 0, so an unset ePhotoState holds this state.
    /// </summary>
    ePhotoState_Photo,
    ePhotoState_Examine,
    ePhotoState_NotPass
}
