/*
 * One row of quest.txt: id, tag, condition and activevalue integers.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoquest  
{
	public int id;
	public int tag;
	public int condition;
	public int activevalue;
	public Protoquest(){
	}

}
