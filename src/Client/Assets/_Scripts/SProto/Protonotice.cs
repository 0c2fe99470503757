/*
 * One row of notice.txt: an id and its content text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protonotice  
{
	public int id;
	public string content;
	public Protonotice(){
	}

}
