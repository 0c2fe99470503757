/*
 * One row of skin.txt; ProtoskinMgr fills all seventeen fields from the line's columns in
 * declaration order.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoskin  
{
	public int id;
	public int type;
	public int moneytype;
	///<summary>	
	///0-可出售3-不可出售	
	///</summary>
	public int notsale;
	///<summary>	
	///价格为-1时不可出售	
	///</summary>
	public int price;
	/// <summary>
	/// The fields from icon to prefab are strings; all the others are ints.
	/// </summary>
	public string icon;
	public string name;
	public string describe;
	public string prefab;
	public int weight;
	public int level;
	public int limit_time;
	public int time_skinid;
	public int time_oriskinid;
	public int limitsale;
	public int sortid;
	public int beautiful;
	public Protoskin(){
	}

}
