/*
 * Loads box.txt into Protobox records keyed by id when ProtoboxMgr is constructed. get(id) returns
 * one record, or logs the id and returns null when it is unknown, and get() returns the whole
 * cached dictionary.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;

public class Protobox
{
	public	int				id;				// id
	public	short				type;				// 类型
	public	int				level;				// 等级
	public	int				high_num;				// 万高
	public	int				middle_num;				// 万中
	public	int				low_num;				// 万低
}




//  protobox表的数据结构管理器         
public class ProtoboxMgr : ProtoType
{
	private string FileName = "box.txt";

	private Dictionary<int, Protobox> _AllProtoData = new Dictionary<int, Protobox>();

	public ProtoboxMgr()
	{
		TextReader NewTETR = new DataTabelReader(FileName);
		string readLine = null;
		while ((readLine = NewTETR.ReadLine()) != null)
		{
			List<string> kStr = StrSpliteLine(readLine);
			Protobox newProtoData = new Protobox();
			newProtoData.id				= StrTo_Int(kStr[0]);
			// type goes through StrTo_Short, so a bad cell throws instead of becoming 0 as the int
			// columns do.
			newProtoData.type				= StrTo_Short(kStr[1]);
			newProtoData.level				= StrTo_Int(kStr[2]);
			newProtoData.high_num				= StrTo_Int(kStr[3]);
			newProtoData.middle_num				= StrTo_Int(kStr[4]);
			newProtoData.low_num				= StrTo_Int(kStr[5]);
			// A repeated id makes Add throw, and a line with fewer than six columns throws on
			// kStr.
			_AllProtoData.Add(newProtoData.id, newProtoData);
		}
	}

	public Protobox get(int key)
	{
		if (_AllProtoData.ContainsKey(key))
		{
			return _AllProtoData[key];
		}
		
		Debug.LogError("Error Tab :" + FileName.Replace('\\', '/').Replace(".txt", string.Empty).Substring(FileName.LastIndexOf('/') + 1) + " ==> Error ID : " + key);
		
		return null;
	}  

	public Dictionary<int, Protobox> get()
	{
		return _AllProtoData;
	}

}
