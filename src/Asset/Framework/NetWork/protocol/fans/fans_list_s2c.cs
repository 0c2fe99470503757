/*
 * Decodes and encodes message 655: a list of fans_data records followed by startid and listnum
 * values. Unmarshal creates an empty Data, points the reused decode stream at the received bytes,
 * and reads the id, a 16-bit count, that many records, then the two trailing numbers. Process
 * passes the object on to listeners, or logs an error if none are subscribed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<summary>粉丝列表s2c</summary>
///<remarks>msgid:655</remarks>
public class fans_list_s2c : IProtocol
{
	public static readonly ushort MSGID = 655;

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fans_list_s2c no handle "); 
        }
    }
	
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
		public List<fans_data> datas;
		public uint startid;
		public uint listnum;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 655;
		datas = new List<fans_data>();
		startid = 0;
		listnum = 0;
		}

		public Data(List<fans_data> datas, uint startid, uint listnum) 
		{
					msgid = 655;
			this.datas = datas;
			this.startid = startid;
			this.listnum = listnum;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count is written ahead of the records so Unmarshal knows how many to read before
			// it reaches startid and listnum.
			os.Marshal((UInt16)datas.Count);
			foreach (fans_data _elem0 in datas)
			{
				os.Marshal(_elem0);
			}
			os.Marshal(startid);
			os.Marshal(listnum);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			{
				// With a count of 0, no records are read and the next bytes are taken as startid.
				// Otherwise each record is decoded into a new fans_data and appended.
				int _count0 = os.Unmarshal_ushort();
				for (; _count0 > 0; _count0--)
				{
					fans_data _elem0 = new fans_data();
				_elem0.Unmarshal(os);
					datas.Add(_elem0);
				}
			}
			startid = os.Unmarshal_uint();
			listnum = os.Unmarshal_uint();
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
		/// The list part has no comma after its closing bracket, so two records with startid 0 and
		/// listnum 20 print as (655,[a,b,]0,20,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append('[');
			foreach(fans_data _elem0 in datas)
			{
				__sb__.Append(_elem0).Append(',');
			}
			__sb__.Append(']');
			__sb__.Append(startid).Append(',');
			__sb__.Append(listnum).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
