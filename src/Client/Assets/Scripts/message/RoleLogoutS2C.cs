/*
 * Encodes and decodes the message with id 208, which has no fields beyond its id. Data writes and
 * reads just that ushort, so its bytes are the id alone and ToString gives (208,). The outer class
 * turns received bytes into a new Data, and Process passes it to the listeners or logs an error
 * when there are none.
 */
using System;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	public class role_logout_s2c : IProtocol
	{
		public role_logout_s2c()
		{
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public Data()
			{
				msgid = msg_class.role_logout_s2c.MSGID;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				// Overwrites the id set by the constructor with the value read from the stream.
				this.msgid = os.Unmarshal_ushort();
				return os;
			}
			
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("(");
				stringBuilder.Append(msgid).Append(",");
				stringBuilder.Append(")");
				return stringBuilder.ToString();
			}
		}

		public static readonly ushort MSGID = 208;
		public static ushort GetMsgId()
		{
			return msg_class.role_logout_s2c.MSGID;
		}
		
		
		event ProtocolDelegate onReciveEvent;
		
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:role_logout_s2c no handle ");
			}
		}
		
		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream();
			Data protocol =(Data)data;
			protocol.Marshal(os);
			return os.GetBytes ();
		}
		
		private OctetsStream ummarshalOct = new OctetsStream ();
		/// <summary>
		/// Returns a new Data on each call, and only the read buffer ummarshalOct is kept and
		/// refilled.
		/// </summary>
		public object Unmarshal (byte[] stream)
		{
			Data protocol = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			protocol.Unmarshal(ummarshalOct);
			return protocol;
		}
	}
}
