/*
 * One row of skill.txt, filled by ProtoskillMgr in column order from id through audio; id and
 * effectid use short values.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protoskill  
{
	public short id;
	public int skilltype;
	public int targetarea;
	public int cd;
	/// <summary>
	/// Parsed from a single cell by StrTo_ShortList.
	/// </summary>
	public List<short> effectid;
	public string name;
	public string info;
	public string icon;
	public string icon_back;
	public short targettpe;
	public short targetvalue;
	///<summary>	
	///释放方式：0-点位释放；1-指向释放	
	///</summary>
	public int releasetype;
	///<summary>	
	///伤害延时时间(ms)	
	///</summary>
	public int delaytime;
	public string anima;
	public string effecttag;
	public int effect;
	public int rangeeffect;
	public int delayeffect;
	public int audio;
	public Protoskill(){
	}

}
