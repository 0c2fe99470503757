// create_element_s2c 里元素的 type
public enum eElementType
{
    /// <summary>
    /// Values are explicit, 0 to 3; any other type value casts to an unnamed member.
    /// </summary>
    eElementType_Element = 0,
    eElementType_SkinNeedling = 1,
    eElementType_Spore = 2,
    eElementType_Package = 3
}
