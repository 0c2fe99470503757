/*
 * Holds one entry's role id, icon, name and friend flag, and converts them to and from an
 * OctetsStream in that fixed order; unlike the protocol Data classes, it carries no message id of
 * its own.
 */
using System.Text;

namespace msg_class
{
	public class icondata: IMarshal
	{
		public icondata()
		{
			roleid = 0;
			icon = 0;
			name = string.Empty;
			isfriend = 0;

		}
		public icondata
		(
			ulong roleid,
			ushort icon,
			string name,
			ushort isfriend
		)
		{
			this.roleid = roleid;
			this.icon = icon;
			this.name = name;
			this.isfriend = isfriend;
		}

		public ulong roleid;//(角色id)

		public ushort icon;//(头像信息)

		public string name;//(玩家名字)

		public ushort isfriend;//(是否是好友 0:不是 1:是)

		private OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(roleid);//(角色id)
			os.Marshal(icon);//(头像信息)
			os.Marshal(name);//(玩家名字)
			os.Marshal(isfriend);//(是否是好友 0:不是 1:是)
			return os;
		}

		/// <summary>
		/// Reads the fields in the same order Marshal writes them; isfriend is taken as a plain
		/// ushort, with no check that it is 0 or 1.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			roleid = os.Unmarshal_ulong();//(角色id)
			icon = os.Unmarshal_ushort();//(头像信息)
			name = os.Unmarshal_string();//(玩家名字)
			isfriend = os.Unmarshal_ushort();//(是否是好友 0:不是 1:是)
			return os;
		}

		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Example: roleid 7, icon 2, name abc and isfriend 1 print as (7,2,abc,1,), with a comma
		/// kept after the last field.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append('(');
			sb.Append(roleid).Append(',');
			sb.Append(icon).Append(',');
			sb.Append(name).Append(',');
			sb.Append(isfriend).Append(',');
			sb.Append(')');

			return sb.ToString();
		}

	}

}
