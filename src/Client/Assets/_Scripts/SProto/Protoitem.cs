/*
 * One row of item.txt; StrTo_Short fills type and quality, and the other numbers are ints.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoitem  
{
	public int id;
	public string name;
	public string icon;
	public int price;
	public string info;
	public short type;
	public short quality;
	public int sortid;
	///<summary>	
	///时限道具时限(分)	
	///</summary>
	public int time_limit;
	public Protoitem(){
	}

}
