/*
 * Encodes and decodes the server's gift list message, id 763: a message id followed by a 16-bit
 * count and that many giftdata records. The outer class implements IProtocol. It turns raw bytes
 * into a Data instance through a reused stream and hands the decoded data to registered listeners
 * through Process.
 */
using System;
using System.Text;
using System.Collections.Generic;
using msg_class;

namespace msg_class
{
	public class gift_list_s2c : IProtocol
	{
		public class Data:IMarshal
		{
			public ushort msgid;
			public List<giftdata> datas;
			private OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				// Both constructors set msgid to 763, the same value as MSGID, so a Data built
				// locally marshals with the id this protocol is registered under.
				msgid = 763;
				datas = new List<giftdata>();
			}
			public Data(List<giftdata> datas)
			{
				msgid = 763;
				this.datas = datas;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((UInt16)datas.Count);
				foreach(giftdata _v0 in datas)
				{
					os.Marshal((IMarshal)_v0);
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid=os.Unmarshal_ushort();
				// The 16-bit count is read once and counted down. A count of 0 leaves datas empty,
				// and a count of 3 reads exactly three giftdata records.
				for(int _c0=os.Unmarshal_ushort();_c0>0;_c0--)
				{
					giftdata _v0;
					_v0=new giftdata();
					_v0.Unmarshal(os);
					datas.Add(_v0);
				}
				return os;
			}
			
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				this.Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder strbld = new StringBuilder();
				strbld.Append('(');
				strbld.Append(msgid).Append(',');
				strbld.Append('[');
				foreach(giftdata _v0 in datas)
				{
					strbld.Append((Object)_v0).Append(',');
				}
				strbld.Append(']');
				strbld.Append(')');
				return strbld.ToString();
			}
		}

		public static readonly ushort MSGID = 763;
		
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream();
		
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
			// With no listener attached, the message is only logged as an error and dropped.
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:gift_list_s2c no handle ");
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((gift_list_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			gift_list_s2c.Data data = new gift_list_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	};
}
