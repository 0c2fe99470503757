/*
 * One row of sevenland.txt: id, rewardid, num and content text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protosevenland  
{
	public int id;
	public int rewardid;
	public int num;
	public string content;
	public Protosevenland(){
	}

}
