/*
 * Defines message 691, a team invite naming one or more invited role IDs and the inviter's name,
 * together with an auth value from NetworkManager. On the wire the ID list is written as a ushort
 * count followed by that many ulongs, between the auth value and the name. Unmarshal appends the
 * decoded IDs to the list the constructor creates. Process hands the result to the listeners or
 * logs an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//组队邀请
	public class team_request_add_c2s : IProtocol
	{
		private OctetsStream ummarshalOct = new OctetsStream();

    // 被邀请人ID gamename 被邀请人昵称






		public class Data: IMarshal
		{
			public ushort msgid;		//协议ID
			public http_auth auth;		//认证
			public List<ulong> addroleids;		
			public string gamename;		//邀请人昵称

			public Data()
			{
				msgid = 691;
				// msgid is set first because GetHttpAuth takes it as its argument.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				addroleids = new List<ulong>();
				gamename = string.Empty;
			}
			/// <summary>
			/// Stores the caller's list directly, so later changes the caller makes to that list
			/// show up in this Data.
			/// </summary>
			public Data(List<ulong> addroleids, string gamename)
			{
				msgid = 691;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.addroleids = addroleids;
				this.gamename = gamename;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				// The ushort count comes before the IDs so the reader knows how many ulongs
				// follow, which keeps the list at 65,535 entries or fewer.
				os.Marshal((ushort)addroleids.Count);
				foreach(ulong tmp in addroleids)
				{
					os.Marshal(tmp);
				}
				os.Marshal(gamename);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				// Reads the count, then one ulong per entry; a count of 0 leaves the list
				// untouched and goes straight to gamename.
				for(int n=os.Unmarshal_ushort(); n>0; --n)
				{
					ulong tmp = os.Unmarshal_ulong();
					// Appends to the list the constructor created, which is empty on a new Data.
					addroleids.Add(tmp);
				}
				gamename = os.Unmarshal_string();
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
				sb.Append(this.auth).Append(',');
				// With IDs 3 and 8 the list prints as [3,8,], and gamename follows straight after
				// the bracket with no comma.
				sb.Append('[');
				foreach(ulong tmp in this.addroleids)
				{
					sb.Append(tmp).Append(',');
				}
				sb.Append(']');
				sb.Append(this.gamename).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 691;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_request_add_c2s.MSGID;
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
				// Reached when no listener has been added.
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_request_add_c2s no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((team_request_add_c2s.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// The new Data also fetches an auth object, which auth.Unmarshal then fills from the
			// stream.
			team_request_add_c2s.Data data = new team_request_add_c2s.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
