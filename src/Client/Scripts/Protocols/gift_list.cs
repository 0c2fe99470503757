/*
 * Holds one player's gift record and converts it to and from an OctetsStream. Marshal writes
 * player id, icon, name, gift time, a 16-bit count and then each gift, and Unmarshal reads that
 * same sequence back with matching readers. ToBytes reuses one private stream per instance, and
 * ToString renders the fields as a bracketed list.
 */
using System;
using System.Text;
using System.Collections.Generic;
using msg_class;

namespace msg_class
{
	public class giftdata:IMarshal
	{
		public UInt64 playerid;
		public UInt16 icon;
		public String name;
		public uint gifttime;
		public List<gift> gifts;
		private OctetsStream _os_ = new OctetsStream();
		public giftdata()
		{
			playerid = 0;
			icon = 0;
			name = String.Empty;
			gifttime = 0;
			gifts = new List<gift>();
		}
		public giftdata(UInt64 playerid, UInt16 icon, String name, uint gifttime, List<gift> gifts)
		{
			this.playerid = playerid;
			this.icon = icon;
			this.name = name;
			this.gifttime = gifttime;
			this.gifts = gifts;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(playerid);
			os.Marshal(icon);
			os.Marshal(name);
			os.Marshal(gifttime);
			// The count is cast to 16 bits, so the list must stay at or below 65535 gifts for the
			// reader's loop to match the entries that follow.
			os.Marshal((UInt16)gifts.Count);
			foreach(gift _v0 in gifts)
			{
				os.Marshal((IMarshal)_v0);
			}
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			playerid=os.Unmarshal_ulong();
			icon=os.Unmarshal_ushort();
			name=os.Unmarshal_string();
			gifttime=os.Unmarshal_uint();
			// Decoded gifts are appended to the existing list, and a newly constructed instance
			// starts with an empty one.
			for(int _c0=os.Unmarshal_ushort();_c0>0;_c0--)
			{
				gift _v0;
				_v0=new gift();
				_v0.Unmarshal(os);
				gifts.Add(_v0);
			}
			return os;
		}
		
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			this.Marshal(_os_);
			return _os_.GetBytes();
		}
		
		public override string ToString()
		{
			StringBuilder strbld = new StringBuilder();
			strbld.Append('(');
			strbld.Append(playerid).Append(',');
			strbld.Append(icon).Append(',');
			strbld.Append(name).Append(',');
			strbld.Append(gifttime).Append(',');
			strbld.Append('[');
			foreach(gift _v0 in gifts)
			{
				strbld.Append((Object)_v0).Append(',');
			}
			strbld.Append(']');
			strbld.Append(')');
			return strbld.ToString();
		}
	}
}
