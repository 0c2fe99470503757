// 皮肤表 type (2 孢子, 见 SporeMgr)
public enum eSkinType
{
    eSkinType_BaseImage = 1,
    eSkinType_Spore = 2,
    eSkinType_Halo = 3,
    eSkinType_Trail = 4,
    eSkinTyp_Emoji = 5
}
