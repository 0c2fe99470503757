// 资源包里的资源种类
public enum BundleResType
{
    /// <summary>
    /// Unknown is 0, so an unset BundleResType field reads as Unknown.
    /// </summary>
    BundleResType_Unknown,
    BundleResType_Prefab,
    BundleResType_Audio,
    BundleResType_Icon,
    BundleResType_Anim,
    BundleResType_ShaderVariants,
    BundleResType_Mainfest
}
