/*
 * One row of moneywar.txt: id plus integer costtype and cost.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protomoneywar  
{
	public int id;
	public int costtype;
	public int cost;
	public Protomoneywar(){
	}

}
