using UnityEngine;
using System.Text; 
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class zhandui : IMarshal
	{
		public ulong zhanduiid;
		public string zhanduiname;
		public string leader;
		public ulong attentions;
		public ushort members;
		public ushort chktype;
		public ushort needgrade;
		public ushort icon;
		public ushort level;
		public ushort maxnum;
		public ushort rankno;
		public uint score;
		
		private OctetsStream _os_ = new OctetsStream();
		
		public zhandui()
		{
			zhanduiid = 0;
			zhanduiname = string.Empty;
			leader = string.Empty;
			attentions = 0;
			members = 0;
			chktype = 0;
			needgrade = 0;
			icon = 0;
			level = 0;
			maxnum = 0;
			rankno = 0;
			score = 0;
		}

		public zhandui( ulong zhanduiid,string zhanduiname,string leader,ulong attentions,ushort members,ushort chktype,ushort needgrade,ushort icon,ushort level,ushort maxnum,ushort rankno,uint score )
		{
			this.zhanduiid = zhanduiid;
			this.zhanduiname = zhanduiname;
			this.leader = leader;
			this.attentions = attentions;
			this.members = members;
			this.chktype = chktype;
			this.needgrade = needgrade;
			this.icon = icon;
			this.level = level;
			this.maxnum = maxnum;
			this.rankno = rankno;
			this.score = score;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(zhanduiid);
			os.Marshal(zhanduiname);
			os.Marshal(leader);
			os.Marshal(attentions);
			os.Marshal(members);
			os.Marshal(chktype);
			os.Marshal(needgrade);
			os.Marshal(icon);
			os.Marshal(level);
			os.Marshal(maxnum);
			os.Marshal(rankno);
			os.Marshal(score);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			zhanduiid = os.Unmarshal_ulong();
			zhanduiname = os.Unmarshal_string();
			leader = os.Unmarshal_string();
			attentions = os.Unmarshal_ulong();
			members = os.Unmarshal_ushort();
			chktype = os.Unmarshal_ushort();
			needgrade = os.Unmarshal_ushort();
			icon = os.Unmarshal_ushort();
			level = os.Unmarshal_ushort();
			maxnum = os.Unmarshal_ushort();
			rankno = os.Unmarshal_ushort();
			score = os.Unmarshal_uint();
			return os;
		}

		public byte[] ToBytes()
		{
			_os_.Clear ();
			_os_.Init ();
			this.Marshal(_os_);
			return _os_.GetBytes();
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('('); 
			sb.Append(zhanduiid).Append(',');
			sb.Append(zhanduiname).Append(',');
			sb.Append(leader).Append(',');
			sb.Append(attentions).Append(',');
			sb.Append(members).Append(',');
			sb.Append(chktype).Append(',');
			sb.Append(needgrade).Append(',');
			sb.Append(icon).Append(',');
			sb.Append(level).Append(',');
			sb.Append(maxnum).Append(',');
			sb.Append(rankno).Append(',');
			sb.Append(score).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		
		
	}
	
}
