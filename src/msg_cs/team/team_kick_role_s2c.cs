/*
 * Defines message 702, which reports the ID of a kicked player, and converts it between bytes and
 * a Data object. Unmarshal reads msgid and then kickroleid into a new Data, and Marshal writes
 * them in the same order. Listeners added through AddReciveListener receive each decoded object in
 * Process, and a missing listener only produces an error log.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	//踢非同地图玩家（队长踢）
	public class team_kick_role_s2c : IProtocol
	{
		/// <summary>
		/// One decode stream per instance, which each Unmarshal call refills with the incoming
		/// bytes.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    //被踢了通知





		public class Data: IMarshal
		{
			public ushort msgid;		
			public ulong kickroleid;		//被踢玩家ID

			public Data()
			{
				// Both constructors fix msgid at 702 so that it matches MSGID.
				msgid = 702;
				kickroleid = 0;
			}
			public Data(ulong kickroleid)
			{
				msgid = 702;
				this.kickroleid = kickroleid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				// The ushort ID comes first, then the ulong player ID; changing this order breaks
				// the reader.
				os.Marshal(msgid);
				os.Marshal(kickroleid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				kickroleid = os.Unmarshal_ulong();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				// Clear and Init reset the reused stream so that the output holds only this
				// message.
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
				// A player ID of 9 gives (702,9,).
				sb.Append(this.kickroleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 702;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_kick_role_s2c.MSGID;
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
		/// All listeners attached to the event are invoked with the same data object.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_kick_role_s2c no handle ");
			}
		}

		/// <summary>
		/// Each call uses a new stream, unlike ToBytes, which reuses one.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((team_kick_role_s2c.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			team_kick_role_s2c.Data data = new team_kick_role_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
