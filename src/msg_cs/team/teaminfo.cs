/*
 * Describes a team as its ID, its name and a list of teamplayer entries, and converts it to and
 * from the byte stream. Marshal writes the ID, the name, a ushort count and then each player.
 * Unmarshal reads the same layout, building one new teamplayer per counted entry and appending it
 * to roles.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;
namespace msg_class
{
	public class teaminfo : IMarshal
	{
		public ulong teamid;		
		public string teamname;		
		public List<teamplayer> roles;		


		public teaminfo()
		{
			teamid = 0;
			teamname = string.Empty;
			// The default list starts empty and Unmarshal adds to it.
			roles = new List<teamplayer>();
		}
		public teaminfo(ulong teamid, string teamname, List<teamplayer> roles)
		{
			this.teamid = teamid;
			this.teamname = teamname;
			// Keeps a reference to the caller's list and does not copy it.
			this.roles = roles;
		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(this.teamid);
			os.Marshal(this.teamname);
			// The count is a ushort written before the players, so the list is expected to hold at
			// most 65,535 of them.
			os.Marshal((ushort)this.roles.Count);
			foreach(teamplayer vo in this.roles)
				os.Marshal(vo);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			this.teamid = os.Unmarshal_ulong();
			this.teamname = os.Unmarshal_string();
			// A count of 2 makes two passes, each building a new teamplayer and reading its five
			// fields.
			for(int n=os.Unmarshal_ushort(); n>0; --n)
			{
				teamplayer vo = new teamplayer();
				vo.Unmarshal(os);
				this.roles.Add(vo);
			}
			return os;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			// Reset so this team's bytes are not added to an earlier ToBytes result.
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(this.teamid).Append(',');
			sb.Append(this.teamname).Append(',');
			// Team 7 named abc with one player prints as (7,abc,[(…),]), with each player in
			// teamplayer's own format.
			sb.Append('[');
			foreach(teamplayer tmp in this.roles)
			{
				sb.Append(tmp).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
}
