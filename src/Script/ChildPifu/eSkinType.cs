// 皮肤表 type (2 孢子, 见 SporeMgr)
public enum eSkinType
{
    eSkinType_Halo = 1,
    eSkinType_Spore = 2,
    eSkinType_Trail = 3,
    eSkinType_BaseImage = 4,
    eSkinTyp_Emoji = 5
}
