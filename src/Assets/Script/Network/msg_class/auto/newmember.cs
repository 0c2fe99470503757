/*
 * Holds one member entry and converts it to and from an OctetsStream. Marshal and Unmarshal use
 * the same field order: name as a string, roleid as 64 bits and the other four fields as 16 bits.
 * Changing one method without the other would misread every field after the change.
 */
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class newmember : IMarshal 
	{
		public string name ;
		public ushort icon ;
		public ushort grade ;
		public ushort state ;
		public ulong roleid ;
		public ushort star ;
		private OctetsStream _os_ = new OctetsStream();
		public newmember()
		{
			name = string.Empty ;
			icon = 0 ;
			grade = 0 ;
			state = 0 ;
			roleid = 0 ;
			star = 0 ;
		}
		public newmember(string name,ushort icon,ushort grade,ushort state,ulong roleid,ushort star)
		{
			this.name = name ;
			this.icon = icon ;
			this.grade = grade ;
			this.state = state ;
			this.roleid = roleid ;
			this.star = star ;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(name) ;
			os.Marshal(icon) ;
			os.Marshal(grade) ;
			os.Marshal(state) ;
			os.Marshal(roleid) ;
			os.Marshal(star) ;

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			name = os.Unmarshal_string() ;
			icon = os.Unmarshal_ushort() ;
			grade = os.Unmarshal_ushort() ;
			state = os.Unmarshal_ushort() ;
			roleid = os.Unmarshal_ulong() ;
			star = os.Unmarshal_ushort() ;

			return os ;
		}
		/// <summary>
		/// Clear and Init run on the per-instance stream before each Marshal, because the same
		/// stream is reused on every ToBytes call.
		/// </summary>
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			Marshal (_os_) ;
			return _os_.GetBytes();
		}
		/// <summary>
		/// A default instance prints as (,0,0,0,0,0,), because the empty name adds nothing before
		/// its comma.
		/// </summary>
		public override string  ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append ("(");
			_sb_.Append(name).Append(",") ;
			_sb_.Append(icon).Append(",") ;
			_sb_.Append(grade).Append(",") ;
			_sb_.Append(state).Append(",") ;
			_sb_.Append(roleid).Append(",") ;
			_sb_.Append(star).Append(",") ;
			_sb_.Append(")");
			return _sb_.ToString ();
		}
	}
}
