/*
 * One row of third_name.txt: an integer key and a name.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protothird_name  
{
	public int key;
	public string name;
	public Protothird_name(){
	}

}
