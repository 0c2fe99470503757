/*
 * Builds and parses the message with id 190, which carries an auth value, a channel id string and
 * a list of kv platform entries. Each Data constructor takes the auth from NetworkManager for this
 * id, so the value is present before any Marshal. Marshal writes the id, auth, channel id, a
 * 16-bit count and the kv items in that order, and Unmarshal must read them back in exactly that
 * order. The outer class wraps Data for IProtocol: its Marshal and Unmarshal convert between a
 * Data object and bytes, and Process passes decoded objects to listeners.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	public class role_login_auth_c2s : IProtocol
	{
		public role_login_auth_c2s()
		{
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string channelid;
			public List<kv> platform;
			public Data()
			{
				msgid = msg_class.role_login_auth_c2s.MSGID;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				channelid = string.Empty;
				platform = new List<kv>();
			}
			public Data(string channelid, List<kv> platform)
			{
				msgid = msg_class.role_login_auth_c2s.MSGID;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.channelid = channelid;
				this.platform = platform;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(channelid);
				os.Marshal((ushort)(this.platform.Count));
				foreach (kv _item in platform)
					os.Marshal(_item);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				// Fills in place the auth object that the constructor fetched, rather than
				// creating a new one.
				this.auth.Unmarshal(os);
				this.channelid = os.Unmarshal_string();
				for (int _count_ = os.Unmarshal_ushort(); _count_ > 0; _count_--) {
					platform.Add(new kv());
					platform[platform.Count - 1].Unmarshal(os);
				}
				return os;
			}
			
			private OctetsStream _os_ = new OctetsStream();
			/// <summary>
			/// Reuses _os_ across calls, and Clear and Init reset it first, so each result holds
			/// only this call's fields.
			/// </summary>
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
				stringBuilder.Append(auth).Append(",");
				stringBuilder.Append(channelid).Append(",");
				stringBuilder.Append("[");
				foreach (kv _item in platform)
					stringBuilder.Append(_item).Append(",");
				stringBuilder.Append("]");
				stringBuilder.Append(")");
				return stringBuilder.ToString();
			}
		}

		public static readonly ushort MSGID = 190;
		public static ushort GetMsgId()
		{
			return msg_class.role_login_auth_c2s.MSGID;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:role_login_auth_c2s no handle ");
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
		/// ummarshalOct is shared between calls on this instance, and Replace loads the new bytes
		/// before Data reads from it.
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
