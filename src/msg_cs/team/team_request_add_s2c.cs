/*
 * Defines message 694, a team invite that carries a team ID and the inviting player's details as a
 * teamplayer. Marshal writes msgid, teamid and then the player, and Unmarshal reads msgid and
 * teamid and then lets teamplayer.Unmarshal read the rest. Decoded Data reaches the listeners
 * through Process.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	public class team_request_add_s2c : IProtocol
	{
		/// <summary>
		/// Reloaded with each payload before Unmarshal decodes it.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    // 组队邀请





		public class Data: IMarshal
		{
			public ushort msgid;		//协议ID
			public ulong teamid;		
			public teamplayer player;		

			public Data()
			{
				msgid = 694;
				teamid = 0;
				// The default constructor creates the player object that Unmarshal later fills in,
				// so it must not be null.
				player = new teamplayer();
			}
			public Data(ulong teamid, teamplayer player)
			{
				msgid = 694;
				this.teamid = teamid;
				this.player = player;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(teamid);
				// The player's fields follow teamid, with no length or count written before them.
				os.Marshal(player);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				teamid = os.Unmarshal_ulong();
				// Reads roleid, icon, sex, gamename and accountname into the existing player
				// object, in that order.
				player.Unmarshal(os);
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
				sb.Append(this.teamid).Append(',');
				// The player part uses teamplayer.ToString, so it appears nested, as in
				// (694,7,(5,2,1,abc,def,),).
				sb.Append(this.player).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 694;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_request_add_s2c.MSGID;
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
		/// The same Data instance goes to every subscribed handler.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_request_add_s2c no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			// A new stream is used per call, so concurrent ToBytes use of a Data's own stream is
			// not affected.
			OctetsStream os = new OctetsStream();
			((team_request_add_s2c.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// A new Data brings a new teamplayer, so player fields from earlier messages are not
			// reused.
			team_request_add_s2c.Data data = new team_request_add_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
