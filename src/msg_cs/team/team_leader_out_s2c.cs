/*
 * Defines message 698, the team-leader-leaves notice, which carries a team ID and a reason code.
 * Marshal writes msgid, teamid and isnotice in that order, and Unmarshal reads them back into a
 * new Data. Process forwards the decoded Data to the registered listeners, or logs an error when
 * there are none.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//队长离队
	public class team_leader_out_s2c : IProtocol
	{
		/// <summary>
		/// Shared by all Unmarshal calls on this instance; Replace swaps in each new payload.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    //队长退出队伍，队伍不存在，全部离队，如果没收到离队成功记下发key，下次主动发离队.









		public class Data: IMarshal
		{
			public ushort msgid;		//协议ID
			public ulong teamid;		//队伍ID
			public ushort isnotice;		//离队原因 1 队长离队 5队伍解散（自己发起 其他人转让队长）
			 // isnotice 包含 5

			public Data()
			{
				// The default Data has reason code 0, which is neither of the values listed on the
				// field.
				msgid = 698;
				teamid = 0;
				isnotice = 0;
			}
			public Data(ulong teamid, ushort isnotice)
			{
				msgid = 698;
				this.teamid = teamid;
				this.isnotice = isnotice;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(teamid);
				// The reason code goes last, as a ushort.
				os.Marshal(isnotice);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				teamid = os.Unmarshal_ulong();
				// The reads follow the write order exactly, so a team ID of 7 with reason 5 comes
				// back as the same pair.
				isnotice = os.Unmarshal_ushort();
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
				// Team 7 with reason 5 prints as (698,7,5,).
				sb.Append(this.isnotice).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 698;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_leader_out_s2c.MSGID;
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
		/// The handler gets the object typed as object, so it must cast it to
		/// team_leader_out_s2c.Data itself.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_leader_out_s2c no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((team_leader_out_s2c.Data)data).Marshal(os);
			// The returned bytes hold only the three fields written by Data.Marshal.
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			team_leader_out_s2c.Data data = new team_leader_out_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
