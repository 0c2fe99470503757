/*
 * One row of skin_keyword.txt: an id and its collectnum integer.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoskin_keyword  
{
	public int id;
	public int collectnum;
	public Protoskin_keyword(){
	}

}
