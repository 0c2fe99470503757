/*
 * One row of role_level.txt: a level number and its exp value.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protorole_level  
{
	public int level;
	public int exp;
	public Protorole_level(){
	}

}
