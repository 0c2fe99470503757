/*
 * One row of team_faction.txt: a short id, a name and a color string.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class Prototeam_faction  
{
	public short id;
	public string name;
	public string color;
	public Prototeam_faction(){
	}

}
