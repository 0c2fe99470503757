// 照片显示尺寸
public enum PhotoViewMode
{
    /// <summary>
    /// Values are implicit from 0, so reordering members changes their numbers.
    /// </summary>
    PhotoViewMode_Samll,
    PhotoViewMode_Head,
    PhotoViewMode_Big
}
