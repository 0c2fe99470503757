/*
 * Encodes and decodes the message with id 191, which holds a channel id, a 16-bit result and a
 * list of kv platform entries. Data lays these out as id, channel id, result, count and items.
 * Marshal and Unmarshal walk that same order, so a field added to one must be added to the other
 * at the same point. The outer class adapts Data to IProtocol, creating a new Data for each
 * received buffer and handing it to the registered listeners through Process.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	public class role_login_auth_s2c : IProtocol
	{
		public role_login_auth_s2c()
		{
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public string channelid;
			public ushort result;
			public List<kv> platform;
			public Data()
			{
				msgid = msg_class.role_login_auth_s2c.MSGID;
				channelid = string.Empty;
				result = 0;
				platform = new List<kv>();
			}
			public Data(string channelid, ushort result, List<kv> platform)
			{
				msgid = msg_class.role_login_auth_s2c.MSGID;
				this.channelid = channelid;
				this.result = result;
				this.platform = platform;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(channelid);
				os.Marshal(result);
				os.Marshal((ushort)(this.platform.Count));
				foreach (kv _item in platform)
					os.Marshal(_item);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				this.channelid = os.Unmarshal_string();
				this.result = os.Unmarshal_ushort();
				// The loop runs count times and reads one kv per pass, so a count of zero leaves
				// platform empty.
				for (int _count_ = os.Unmarshal_ushort(); _count_ > 0; _count_--) {
					platform.Add(new kv());
					platform[platform.Count - 1].Unmarshal(os);
				}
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
			
			/// <summary>
			/// Builds a bracketed text form with a comma after each value. For example, msgid 191,
			/// channel "a", result 1 and no entries print as (191,a,1,[]).
			/// </summary>
			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("(");
				stringBuilder.Append(msgid).Append(",");
				stringBuilder.Append(channelid).Append(",");
				stringBuilder.Append(result).Append(",");
				stringBuilder.Append("[");
				foreach (kv _item in platform)
					stringBuilder.Append(_item).Append(",");
				stringBuilder.Append("]");
				stringBuilder.Append(")");
				return stringBuilder.ToString();
			}
		}

		public static readonly ushort MSGID = 191;
		public static ushort GetMsgId()
		{
			return msg_class.role_login_auth_s2c.MSGID;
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

		/// <summary>
		/// Calls every handler added through AddReciveListener with the decoded Data. With none
		/// added, it only logs an error and the message goes unhandled.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:role_login_auth_s2c no handle ");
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
