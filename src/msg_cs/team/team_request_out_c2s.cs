/*
 * Defines message 696, a leave-team request whose only payload is the message ID and an auth value
 * that NetworkManager supplies for that ID. Marshal writes both fields and Unmarshal reads them
 * back, filling the auth object the constructor fetched. Process forwards decoded data to the
 * listeners or logs an error.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//离队
	public class team_request_out_c2s : IProtocol
	{
		/// <summary>
		/// Holds each incoming payload for Unmarshal and is reused across calls.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    //队员离队 队员进入刷怪场景 队长离队





		public class Data: IMarshal
		{
			public ushort msgid;		//协议ID
			public http_auth auth;		//认证

			/// <summary>
			/// This is the only constructor, because the message has no fields for a caller to
			/// supply.
			/// </summary>
			public Data()
			{
				msgid = 696;
				// The auth value depends on msgid, so this line must come after the assignment
				// above.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The auth value is the last and only other field on the wire.
				os.Marshal(auth);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Fills the existing auth object rather than replacing it.
				auth.Unmarshal(os);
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
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				// Prints msgid then the auth value's own string form, each followed by a comma.
				sb.Append(this.auth).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 696;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_request_out_c2s.MSGID;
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
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				// This branch is taken only when the event has no subscribers.
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_request_out_c2s no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((team_request_out_c2s.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// Creating the Data calls GetHttpAuth again before the stream overwrites the auth
			// fields.
			team_request_out_c2s.Data data = new team_request_out_c2s.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
