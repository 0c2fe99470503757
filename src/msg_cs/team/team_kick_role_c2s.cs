/*
 * Defines message 701, the request to kick a team member. Each Data takes an auth value from
 * NetworkManager for its msgid, and that value is sent between the message ID and the kicked
 * player's ID. Marshal and Unmarshal handle the three fields in the same order. Process hands
 * decoded data to the registered listeners or logs an error.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//踢非同地图玩家(队长操作，踢队员)
	public class team_kick_role_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();

    //队长踢其他队员





		public class Data: IMarshal
		{
			public ushort msgid;		//协议ID
			public http_auth auth;		//认证
			public ulong kickroleid;		//被踢玩家ID

			public Data()
			{
				msgid = 701;
				// msgid is assigned on the line before because GetHttpAuth is called with it.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				kickroleid = 0;
			}
			public Data(ulong kickroleid)
			{
				msgid = 701;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.kickroleid = kickroleid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The auth value sits between msgid and kickroleid on the wire, so the reader must
				// handle it at that point.
				os.Marshal(auth);
				os.Marshal(kickroleid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the auth object the constructor fetched and does not allocate a new
				// one, so that object has to exist before Unmarshal runs.
				auth.Unmarshal(os);
				kickroleid = os.Unmarshal_ulong();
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
				// The auth part is printed with its own ToString, so its format depends on
				// http_auth.
				sb.Append(this.auth).Append(',');
				sb.Append(this.kickroleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 701;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_kick_role_c2s.MSGID;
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
				// This is reached only when no listener has been added through AddReciveListener.
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_kick_role_c2s no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((team_kick_role_c2s.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// Constructing this Data also calls GetHttpAuth, before the stream overwrites the auth
			// fields.
			team_kick_role_c2s.Data data = new team_kick_role_c2s.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
