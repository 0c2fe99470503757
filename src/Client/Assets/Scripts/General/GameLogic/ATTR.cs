// 角色属性
public class ATTR
{
    /// <summary>
    /// String fields start empty, not null; numeric and bool fields start at zero or false.
    /// </summary>
    public string strID = string.Empty;
    public string strName = string.Empty;
    public string strArea = string.Empty;
    public string strSignature = string.Empty;
    public bool bVIP;
    public sbyte sFirstChargeState;
    public int nExp;
    public int nGold;
    public int nMoney;
    public int nTokey;
    public int nHongBao;
    public int nCurModifyCost;
    public int nAttention;
    public int nFans;
    public int nFaceScore;
    public short nExchangeTimes;
    public short sAge;
    public short sSex;
    public short sLevel;
    public short sGrade;
    public short sStar;
    public short sIconID;
    public short sHeadIconID;
    public short sFrameID;
    public short sBoxHouseLevel;
    public short sBoxHouseExp;
    /// <summary>
    /// Held as int, unlike the short fields around it.
    /// </summary>
    public int sMonthCardState;
    public long lZDId;
    public string sZDName = string.Empty;
}
