/*
 * Decodes and encodes message 677, whose payload is a list of hbb_news_data entries. The outer
 * class turns bytes into a Data through a decode stream it keeps and reuses, and Process forwards
 * the result to subscribed listeners. Data writes its message id, then the entry count as a 16-bit
 * value, then each entry, and reads them back in that same sequence.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<summary>主播公告更新s2c</summary>
///<remarks>msgid:677</remarks>
public class exchange_hbb_news_s2c : IProtocol
{
	public static readonly ushort MSGID = 677;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId() 
	{
		return MSGID;
	}

	public void AddReciveListener(ProtocolDelegate p) 
	{
		onReciveEvent += p;
	}

	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:exchange_hbb_news_s2c no handle "); 
        }
    }
	
	/// <summary>
	/// Kept as a field so each Unmarshal call reuses one stream; Marshal instead makes a new stream
	/// per call.
	/// </summary>
	OctetsStream ummarshalOct = new OctetsStream();
	public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        data.Unmarshal(ummarshalOct);
        return data;
    }

	public class Data:IMarshal
	{
				public ushort msgid;
		public List<hbb_news_data> hbbdata;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 677;
		hbbdata = new List<hbb_news_data>();
		}

		/// <summary>
		/// Stores a reference to the caller's list, not a copy, so later changes to that list show
		/// up when this Data is marshalled.
		/// </summary>
		public Data(List<hbb_news_data> hbbdata) 
		{
					msgid = 677;
			this.hbbdata = hbbdata;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal((UInt16)hbbdata.Count);
			foreach (hbb_news_data _elem0 in hbbdata)
			{
				os.Marshal(_elem0);
			}
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			{
				int _count0 = os.Unmarshal_ushort();
				for (; _count0 > 0; _count0--)
				{
					hbb_news_data _elem0 = new hbb_news_data();
				_elem0.Unmarshal(os);
					hbbdata.Add(_elem0);
				}
			}
			return os;
		}

		public byte[] ToBytes() 
		{
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Formats the id, then the entries in brackets, each followed by a comma; two entries give
		/// (677,[a,b,]).
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append('[');
			foreach(hbb_news_data _elem0 in hbbdata)
			{
				__sb__.Append(_elem0).Append(',');
			}
			__sb__.Append(']');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
