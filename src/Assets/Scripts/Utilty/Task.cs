using System;
using UnityEngine;

/// <summary>
/// 任务
/// </summary>
public class Task
{
    /// <summary>
    /// TaskMgr calls inputFunc every second until a message whose id equals uCheckFlag arrives.
    /// </summary>
    public Action inputFunc = null; //消息发送

    public UInt16 uCheckFlag = 0;   //消息接受msgId
    public Action outputFunc = null;    //消息处理
} 
