/*
 * One row of zhandui_rank: a short id and two int lists.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protozhandui_rank  
{
	public short id;
	public List<int> itemid;
	public List<int> itemnum;
	public Protozhandui_rank(){
	}

}
