/*
 * Defines the server heartbeat reply, id 2002, carrying a message id followed by a 64-bit server
 * time. Data writes and reads the two fields in that order. The wrapper class turns incoming bytes
 * into a Data through a reused stream and passes it to every listener added with
 * AddReciveListener, or logs an error when none is attached.
 */
using System;
using System.Text;
using LuaFramework;
using msg_class;

namespace msg_class
{
	public class heart_beat_s2c : IProtocol
	{
		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 servertime;
			private OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				msgid = 2002;
				// A default Data carries servertime 0 until Unmarshal fills it from the stream.
				servertime = 0;
			}
			public Data(UInt64 servertime)
			{
				msgid = 2002;
				this.servertime = servertime;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(servertime);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid=os.Unmarshal_ushort();
				// The time is read with the ulong reader right after the id, matching the order in
				// Marshal.
				servertime=os.Unmarshal_ulong();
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
				strbld.Append(servertime).Append(',');
				strbld.Append(')');
				return strbld.ToString();
			}
		}

		public static readonly ushort MSGID = 2002;
		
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
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:heart_beat_s2c no handle ");
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((heart_beat_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			heart_beat_s2c.Data data = new heart_beat_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	};
}
