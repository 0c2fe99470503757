/*
 * Plain data holders for leaderboard rows, with no behaviour. A base row holds the rank number,
 * role id, icon id and name. Subclasses add grade and star, eaten counts, or a face score.
 * Separate types hold team ("ZD") rank rows and team history rows; history rows carry a member
 * list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RankDataBase
{
    public UInt16 uRankNo;
    
    public UInt64 uRoleID;

    public UInt16 uIconID;
    public String strName;
}
//段位排行
public class RankGrade : RankDataBase
{
    public UInt16 uGrade;

    public UInt16 uStar;
}
//吃东西排行
public class RankEat : RankDataBase
{
    public UInt16 uAddnum;
    public UInt16 uTotalnum;
}
//表情排行
public class RankFace : RankDataBase
{
    public UInt32 uFaceScroe;
}


public class ZDMembers
{
    public UInt64 roleId;
    public string memberName;
    public UInt16 iconId;
}

public class ZDRankBase
{
    public UInt16 uRankNum;
    public UInt64 uZDId;
    public UInt16 uIconId;
    public string name;
    public string leader;
    public UInt32 score;
}

public class ZDHistoryRankBase
{
    public UInt16 uRankNum;
    public UInt64 uZDId;
    public UInt16 uIconId;
    public string name;
    public UInt32 uRankTime;
    /// <summary>
    /// Starts as an empty list, so a new history row never has a null member list.
    /// </summary>
    public List<ZDMembers> listZDMembers = new List<ZDMembers>();

}
