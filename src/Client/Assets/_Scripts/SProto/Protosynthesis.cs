/*
 * One row of synthesis.txt; needsid and needsnum are each parsed from one cell.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public class Protosynthesis  
{
	public int id;
	public List<int> needsid;
	public List<int> needsnum;
	public int ttype;
	public int costmoney;
	public Protosynthesis(){
	}

}
