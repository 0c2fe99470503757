/*
 * One row of presetmsg.txt: an id and its content text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protopresetmsg  
{
	public int id;
	public string content;
	public Protopresetmsg(){
	}

}
