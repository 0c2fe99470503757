/*
 * Two plain data holders: a change record with an amount and a code string, and an activity entry
 * with an id, a time window, a model and an active flag.
 */
using UnityEngine;
//================================
public class FireChangeRecord
{
    public double dMoney = 0;
    public string uChangeCode;
}

public class FireActivety
{
    public ushort uID = 0;          //ID
    public uint uStartTime = 0;     //开始时间
    public uint uEndTime = 0;       //结束时间
    public ushort uModel = 0;       //模版
    public bool bActive = false;    //是否在激活状态
}
