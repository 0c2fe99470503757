/*
 * Three plain data holders with public fields and no behaviour: per-mode game statistics, a match
 * grade and star record, and one player's result row. Nothing in them fills or checks the fields.
 */
using UnityEngine;

public class GameInfoData
{
    public ushort uType;
    public uint uTimes;
    public uint uMVP;
    public uint uEatNum;
    public uint uEatRole;
    public uint uMaxWeight;
}

public class HornoData
{
    public ushort uMatchID;
    public ushort uGradeID;
    public ushort uStar;
}

public class LogResult
{
    public ulong uPlayerID;
    public string strGameID;

    public ushort uRank;
    public ushort uIcon;
    public string strName;
    public string strAccount;

    public string strArea;
    public uint uWeight;
    public uint uMoney;
    public uint uGametime;

    public ushort uType;
    public ushort uEat;
    public ushort uEatPlayer;
}
