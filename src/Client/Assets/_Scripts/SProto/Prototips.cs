/*
 * One row of tips.txt: an id with a title and info text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Prototips  
{
	public int id;
	public string title;
	public string info;
	public Prototips(){
	}

}
