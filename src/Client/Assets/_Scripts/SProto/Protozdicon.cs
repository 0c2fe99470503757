/*
 * One row of the zdicon table: an id and its icon string.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protozdicon  
{
	public int id;
	public string icon;
	public Protozdicon(){
	}

}
