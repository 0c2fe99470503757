/*
 * Defines message 692, which carries a team ID and details of the player sending an invite or
 * leader handover: name, icon, grade, star count, role ID, sex and online state. Marshal and
 * Unmarshal handle the nine fields, counting msgid, in one fixed order. Unmarshal fills a new Data
 * from a stream this instance reuses, and Process forwards the result to the listeners.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	public class team_notice_add_s2c : IProtocol
	{
		/// <summary>
		/// Refilled by Replace on each Unmarshal call.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

    //邀请好友、转让队长.





		public class Data: IMarshal
		{
			public ushort msgid;		
			public string noticer_name;		//邀请人
			public ushort noticer_icon;		//头像
			public ushort noticer_grade;		//等级
			public ushort noticer_star;		//星数
			/// <summary>
			/// Team the notice refers to.
			/// </summary>
			public ulong teamid;		
			/// <summary>
			/// Role ID of the player who sent the notice.
			/// </summary>
			public ulong noticer_roleid;		
			public ushort noticer_sex;		//邀请人性别
			public ushort friendstate;		//在线状态

			public Data()
			{
				msgid = 692;
				// The default Data holds an empty name and zeros for every number.
				noticer_name = string.Empty;
				noticer_icon = 0;
				noticer_grade = 0;
				noticer_star = 0;
				teamid = 0;
				noticer_roleid = 0;
				noticer_sex = 0;
				friendstate = 0;
			}
			/// <summary>
			/// The parameters follow the wire order except msgid, which is always 692.
			/// </summary>
			public Data(string noticer_name, ushort noticer_icon, ushort noticer_grade, ushort noticer_star, ulong teamid, ulong noticer_roleid, ushort noticer_sex, ushort friendstate)
			{
				msgid = 692;
				this.noticer_name = noticer_name;
				this.noticer_icon = noticer_icon;
				this.noticer_grade = noticer_grade;
				this.noticer_star = noticer_star;
				this.teamid = teamid;
				this.noticer_roleid = noticer_roleid;
				this.noticer_sex = noticer_sex;
				this.friendstate = friendstate;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The name is the only string, and it comes straight after msgid.
				os.Marshal(noticer_name);
				os.Marshal(noticer_icon);
				os.Marshal(noticer_grade);
				os.Marshal(noticer_star);
				os.Marshal(teamid);
				os.Marshal(noticer_roleid);
				os.Marshal(noticer_sex);
				os.Marshal(friendstate);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				// Every read mirrors Marshal; reading teamid before noticer_star, for example,
				// would shift all later fields.
				msgid = os.Unmarshal_ushort();
				noticer_name = os.Unmarshal_string();
				noticer_icon = os.Unmarshal_ushort();
				noticer_grade = os.Unmarshal_ushort();
				noticer_star = os.Unmarshal_ushort();
				teamid = os.Unmarshal_ulong();
				noticer_roleid = os.Unmarshal_ulong();
				noticer_sex = os.Unmarshal_ushort();
				friendstate = os.Unmarshal_ushort();
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				// Reset so the bytes from the previous ToBytes call on this Data are not included.
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				// Name abc, icon 3, grade 10, star 2, team 9, role 5, sex 1 and state 0 print as
				// (692,abc,3,10,2,9,5,1,0,).
				sb.Append(this.msgid).Append(',');
				sb.Append(this.noticer_name).Append(',');
				sb.Append(this.noticer_icon).Append(',');
				sb.Append(this.noticer_grade).Append(',');
				sb.Append(this.noticer_star).Append(',');
				sb.Append(this.teamid).Append(',');
				sb.Append(this.noticer_roleid).Append(',');
				sb.Append(this.noticer_sex).Append(',');
				sb.Append(this.friendstate).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		};

		public static readonly ushort MSGID = 692;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return team_notice_add_s2c.MSGID;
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
		/// When no handler is attached, the notice is logged as an error and dropped.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{	
				Debug.LogError("!!!!!!!! error: s2c  msgname:team_notice_add_s2c no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			// Throws InvalidCastException unless the argument is a team_notice_add_s2c.Data.
			OctetsStream os = new OctetsStream();
			((team_notice_add_s2c.Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// A new Data per call, so the name and numbers from earlier messages don't leak into
			// this one.
			team_notice_add_s2c.Data data = new team_notice_add_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

	}
}
