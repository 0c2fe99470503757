/*
 * Season settlement result: history and current grade and star, plus rewards.
 */
using System.Collections.Generic;

// 赛季结算
public class SeasonMatchData
{
    public ushort hisgrade;
    public ushort hisstar;
    public ushort hisrankno;
    public ushort nowgrade;
    public ushort nowstar;
    public List<ShowItem> list;
}
