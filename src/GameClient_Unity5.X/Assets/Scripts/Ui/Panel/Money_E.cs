// 货币种类 (moneytype)
public enum Money_E
{
    Money_Money = 1,
    Money_Gold = 2
}
