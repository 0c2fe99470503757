/*
 * Holds a ball's type and ID with a remaining time, which defaults to 1 when the parameterless
 * constructor is used.
 */
using Utopia;
using Utopia.Network;
using UnityEngine;


public class CheckPlayer
{
    public eBallType BallType;
    public ushort BallID;


    public float fLeftTime = 1;

    public CheckPlayer()
    {

    }
    public CheckPlayer(eBallType type,ushort id,float time)
    {
        this.BallType = type;
        this.BallID = id;
        this.fLeftTime = time;
    }

}
