/*
 * Defines message 697, the notice that a role has left the team, which carries a single role ID.
 * Marshal writes msgid then roleid, and Unmarshal reads them back in the same order into a new
 * Data. Process calls every listener added through AddReciveListener, or logs an error when the
 * event is empty.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//离队通知
	public class team_request_out_s2c : IProtocol
	{
		/// <summary>
		/// Refilled with the payload on each Unmarshal call.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    //队员离队后， 队伍收到离队成功后回应 队长离队 队伍收到离队回应





		public class Data: IMarshal
		{
			public ushort msgid;		
			/// <summary>
			/// ID of the role the notice is about.
			/// </summary>
			public ulong roleid;		

			public Data()
			{
				// The default Data has role ID 0 until Unmarshal or a caller sets it.
				msgid = 697;
				roleid = 0;
			}
			public Data(ulong roleid)
			{
				msgid = 697;
				this.roleid = roleid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				// Two fixed-size fields in a fixed order: ushort then ulong.
				os.Marshal(msgid);
				os.Marshal(roleid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				roleid = os.Unmarshal_ulong();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				// Clearing first keeps bytes from earlier calls out of the result.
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
				// Role 4 prints as (697,4,).
				sb.Append(this.roleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 697;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_request_out_s2c.MSGID;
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
		/// Handlers receive the Data boxed as object.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_request_out_s2c no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			// Throws InvalidCastException unless the argument is a team_request_out_s2c.Data.
			OctetsStream os = new OctetsStream();
			((team_request_out_s2c.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			team_request_out_s2c.Data data = new team_request_out_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
