/*
 * Serializes a record of zhanduiid, icon and zhanduinames, in that field order, to and from an
 * OctetsStream. Unlike the protocol Data classes here, it writes no message id of its own.
 */
using UnityEngine;

namespace msg_class
{
	/*
		阵容结构体
	*/
	public class waitting_member:IMarshal
	{
		public ulong zhanduiid;
		public ushort icon;
		public string zhanduinames;

		public waitting_member ()
		{
			zhanduiid = 0;
			icon = 0;
			zhanduinames = string.Empty;
		}

		public waitting_member (ulong zhanduiid,ushort icon,string zhanduinames)
		{
			this.zhanduiid = zhanduiid;
			this.icon = icon;
			this.zhanduinames = zhanduinames;
		}

		OctetsStream _os_ = new OctetsStream();
		
		public OctetsStream Marshal (OctetsStream os)
		{
			os.Marshal (zhanduiid);
			os.Marshal (icon);
			os.Marshal (zhanduinames);
			return os;
		}

		public OctetsStream Unmarshal (OctetsStream os)
		{
			zhanduiid = os.Unmarshal_ulong ();
			icon = os.Unmarshal_ushort ();
			zhanduinames = os.Unmarshal_string ();
			return os;
		}
		
		/// <summary>
		/// Clear and Init run on the reused per-instance stream before each Marshal, so every call
		/// starts from the same stream state.
		/// </summary>
		public byte[] ToBytes ()
		{
			_os_.Clear ();
			_os_.Init ();
			Marshal (_os_);
			return _os_.GetBytes ();
		}
		
		public override string ToString ()
		{
			var ret = new System.Text.StringBuilder ();
			ret.Append ('(');
			ret.Append (zhanduiid).Append (',');
			ret.Append (icon).Append (',');
			// Id 9, icon 2 and name "a" print as "(9,2,a,)".
			ret.Append (zhanduinames).Append (',');
			ret.Append (')');
			return ret.ToString ();
		}
	}
	
}
