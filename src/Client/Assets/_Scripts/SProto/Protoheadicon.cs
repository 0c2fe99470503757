/*
 * One row of headicon.txt: an integer id and its sprite string.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoheadicon  
{
	public int id;
	public string sprite;
	public Protoheadicon(){
	}

}
