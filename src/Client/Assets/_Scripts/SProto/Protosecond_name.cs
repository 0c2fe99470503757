/*
 * One row of second_name.txt: an integer key and a name.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protosecond_name  
{
	public int key;
	public string name;
	public Protosecond_name(){
	}

}
