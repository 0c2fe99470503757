/*
 * Describes one team member as a role ID, icon, sex, game name and account name, and converts it
 * to and from the byte stream. Marshal and Unmarshal handle the five fields in the same order, and
 * other messages that embed a player depend on this layout.
 */
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	public class teamplayer : IMarshal
	{
		public ulong roleid;		
		public ushort icon;		
		public ushort sex;		
		public string gamename;		
		public string accountname;		


		/// <summary>
		/// The default player has zero numbers and empty names until Unmarshal fills it in.
		/// </summary>
		public teamplayer()
		{
			roleid = 0;
			icon = 0;
			sex = 0;
			gamename = string.Empty;
			accountname = string.Empty;
		}
		public teamplayer(ulong roleid, ushort icon, ushort sex, string gamename, string accountname)
		{
			this.roleid = roleid;
			this.icon = icon;
			this.sex = sex;
			this.gamename = gamename;
			this.accountname = accountname;
		}
		public OctetsStream Marshal(OctetsStream os)
		{
			// The two ulong and ushort numbers come first and the two strings last, and Unmarshal
			// reads them in that same order.
			os.Marshal(this.roleid);
			os.Marshal(this.icon);
			os.Marshal(this.sex);
			os.Marshal(this.gamename);
			os.Marshal(this.accountname);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			// Overwrites every field, so an existing object can be filled again from a new stream.
			this.roleid = os.Unmarshal_ulong();
			this.icon = os.Unmarshal_ushort();
			this.sex = os.Unmarshal_ushort();
			this.gamename = os.Unmarshal_string();
			this.accountname = os.Unmarshal_string();
			return os;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			// Reset before writing so the output holds only this player.
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			// Role 5, icon 2, sex 1, names abc and def print as (5,2,1,abc,def,).
			sb.Append(this.roleid).Append(',');
			sb.Append(this.icon).Append(',');
			sb.Append(this.sex).Append(',');
			sb.Append(this.gamename).Append(',');
			sb.Append(this.accountname).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
}
