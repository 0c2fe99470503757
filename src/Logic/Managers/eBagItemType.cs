// 货币道具在道具表里的id (1金钱 2金币 3钻石, 与 moneytype 一致)
public enum eBagItemType
{
    eBagItemType_Money = 1,
    eBagItemType_Gold = 2,
    eBagItemType_Diamond = 3,
    eBagItemType_StarStick = 6
}
