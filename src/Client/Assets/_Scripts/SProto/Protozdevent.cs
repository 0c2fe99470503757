/*
 * Holds one zdevent row: an integer id and its discribe text.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protozdevent  
{
	public int id;
	public string discribe;
	public Protozdevent(){
	}

}
