/*
 * One row of headframe.txt; chargeid holds a parsed list of ints.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoheadframe  
{
	public int id;
	public string icon;
	public List<int> chargeid;
	public Protoheadframe(){
	}

}
