using System.Text;

namespace msg_class {
	public class result : IMarshal
	{
		public ushort rank;
		public ulong playerid;
		public string rolename;
		public string gamename;
		public string area;
		public uint weight;
		public ushort eatplaynum;
		public ushort reward;
		public ushort mvp;
		public ushort icon;
		public ushort eatnum;
		public ushort factionid;
		public ushort selfout;
		
		private OctetsStream _os_ = new OctetsStream();		
		public result() {
			rank = 0;
			playerid = 0;
			rolename = string.Empty;
			gamename = string.Empty;
			area = string.Empty;
			weight = 0;
			eatplaynum = 0;
			reward = 0;
			mvp = 0;
			icon = 0;
			eatnum = 0;
			factionid = 0;
			selfout = 0;
				
		}

		public result(ushort rank, ulong playerid, string rolename, string gamename, string area, uint weight, ushort eatplaynum, 
			ushort reward, ushort mvp, ushort icon, ushort eatnum, ushort factionid, ushort selfout) {	
			this.rank = rank;
			this.playerid = playerid;
			this.rolename = rolename;
			this.gamename = gamename;
			this.area = area;
			this.weight = weight;
			this.eatplaynum = eatplaynum;
			this.reward = reward;
			this.mvp = mvp;
			this.icon = icon;
			this.eatnum = eatnum;
			this.factionid = factionid;
			this.selfout = selfout;
		}
		
		public OctetsStream Marshal(OctetsStream os) {			
			os.Marshal(rank);
			os.Marshal(playerid);
			os.Marshal(rolename);
			os.Marshal(gamename);
			os.Marshal(area);
			os.Marshal(weight);
			os.Marshal(eatplaynum);
			os.Marshal(reward);
			os.Marshal(mvp);
			os.Marshal(icon);
			os.Marshal(eatnum);
			os.Marshal(factionid);
			os.Marshal(selfout);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {			
			rank = os.Unmarshal_ushort();
			playerid = os.Unmarshal_ulong();
			rolename = os.Unmarshal_string();
			gamename = os.Unmarshal_string();
			area = os.Unmarshal_string();
			weight = os.Unmarshal_uint();
			eatplaynum = os.Unmarshal_ushort();
			reward = os.Unmarshal_ushort();
			mvp = os.Unmarshal_ushort();
			icon = os.Unmarshal_ushort();
			eatnum = os.Unmarshal_ushort();
			factionid = os.Unmarshal_ushort();
			selfout = os.Unmarshal_ushort();
			return os;
		}
		
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}


		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append('(');
			sb.Append(rank).Append(',');
			sb.Append(playerid).Append(',');
			sb.Append(rolename).Append(',');
			sb.Append(gamename).Append(',');
			sb.Append(area).Append(',');
			sb.Append(weight).Append(',');
			sb.Append(eatplaynum).Append(',');
			sb.Append(reward).Append(',');
			sb.Append(mvp).Append(',');
			sb.Append(icon).Append(',');
			sb.Append(eatnum).Append(',');
			sb.Append(factionid).Append(',');
			sb.Append(selfout).Append(',');
			sb.Append(')');
			return sb.ToString();

		}
	}
}
