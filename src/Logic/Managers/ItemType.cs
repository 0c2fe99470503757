// 道具表 type; Count 表示全部
public enum ItemType
{
    eItemType_None = 0,
    eItemType_Prop = 1,
    eItemType_Gift = 2,
    eItemType_Appearance = 3,
    eItemType_Temp = 4,
    eItemType_Count = 5
}
