/*
 * Decodes and encodes message 684, which carries a list of hbdata records. Bytes reach Unmarshal,
 * which fills a fresh Data from the shared decode stream. Process then hands that object to the
 * registered listeners, or logs an error when none is registered. On the wire the message id comes
 * first, then a 16-bit element count, then each element in list order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<remarks>msgid:684</remarks>
public class exchange_hb_log_s2c : IProtocol
{
	public static readonly ushort MSGID = 684;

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

	/// <summary>
	/// With no listeners, the decoded data is dropped after the error log, so handlers must be
	/// added with AddReciveListener before messages arrive.
	/// </summary>
	public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:exchange_hb_log_s2c no handle "); 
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
		public List<hbdata> hbs;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 684;
		hbs = new List<hbdata>();
		}

		public Data(List<hbdata> hbs) 
		{
					msgid = 684;
			this.hbs = hbs;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal((UInt16)hbs.Count);
			foreach (hbdata _elem0 in hbs)
			{
				os.Marshal(_elem0);
			}
			
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			{
				// The count read here decides how many hbdata records follow, and a count of 0
				// leaves hbs as it was. Each decoded record is appended to hbs, which the
				// no-argument constructor starts empty.
				int _count0 = os.Unmarshal_ushort();
				for (; _count0 > 0; _count0--)
				{
					hbdata _elem0 = new hbdata();
				_elem0.Unmarshal(os);
					hbs.Add(_elem0);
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

		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append('[');
			foreach(hbdata _elem0 in hbs)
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
