// 资源更新的阶段
public enum eResDownType
{
    eResDownType_CheckFile,
    eResDownType_Extract,
    eResDownType_Down,
    eResDownType_UpAPK
}
