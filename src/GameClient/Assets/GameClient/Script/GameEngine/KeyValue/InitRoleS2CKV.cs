/*
 * Integer key constants for role data, grouped by the thousands digit (1xxx, 2xxx, 3xxx, 4xxx,
 * 5xxx, 11xxx). Every value is distinct, so each key identifies one field. The class holds only
 * constants, so an instance carries nothing to read.
 */
using BestHTTP.JSON;

public class InitRoleS2CKV
{
    public InitRoleS2CKV()
    {
    }

    public const int KEY_VIP = 1002;

    public const int KEY_MONTHCARD_TYPE = 1003;

    public const int KEY_CUR_RATE = 1004;

    public const int KEY_FIRSTCHARGE_STATE = 1005;

    public const int KEY_ICON = 2001;

    public const int KEY_LEVEL = 2002;

    public const int KEY_AGE = 2003;

    public const int KEY_SEX = 2004;

    public const int KEY_STAR = 2005;
    //段位
    public const int KEY_GRADE = 2006;

    public const int KEY_BOXHOUSE_LEVEL = 2007;

    public const int KEY_BOXHOUSE_EXP = 2008;

    public const int KEY_HB_EXCHANGENUM = 2009;

    public const int KEY_GOLD = 3001;

    public const int KEY_MONEY = 3002;

    public const int KEY_EXP = 3003;

    public const int KEY_TOKEN = 3004;

    public const int KEY_COST_GOLD_NAME = 3005;

    public const int KEY_HONGBAOBI = 3006;

    public const int KEY_ATTENTIONNUM = 3007;

    public const int KEY_FANSNUM = 3008;

    public const int KEY_ORIATTENTIONNUM = 3009;

    public const int KEY_ORIFANSNUM = 3010;

    public const int KEY_FACESCORE = 3011;

    //名字
    public const int KEY_NAME = 5001;

    public const int KEY_ID = 5002;

    public const int KEY_AREA = 5003;

    public const int KEY_SIGNATURE = 5004;

    public const int KEY_CHAT_REGISTE = 5005;

    /// <summary>
    /// Listed among the 5xxx keys but valued in the 4xxx band; only the number matters, not where
    /// the constant is declared.
    /// </summary>
    public const int KEY_ZDROLEVIEW = 4001;

    public const int KEY_ZDNAME = 5006;

    public const int KEY_PICTURES = 11001;

}
