// 拍照用途
public enum eIOS_TakePhotoMode
{
    /// <summary>
    /// Normal is 0, the default; Head follows as 1.
    /// </summary>
    eIOS_TakePhotoMode_Normal,
    eIOS_TakePhotoMode_Head
}
