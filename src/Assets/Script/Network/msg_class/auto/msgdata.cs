/*
 * Carries one message record of thirteen fields and converts it to and from an OctetsStream. The
 * fields are strings plus 16-, 32- and 64-bit integers, including a reply name, reply text and
 * reply ids. Marshal and Unmarshal walk the fields in the same fixed order. A type or position
 * change in one of them must be made in the other, or every later field decodes wrongly.
 */
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class msgdata : IMarshal 
	{
		public string dataid ;
		public string words ;
		public uint likes ;
		public ushort icon ;
		public ushort sex ;
		public string name ;
		public ulong roleid ;
		public ushort isprivate ;
		public uint time ;
		public string replyname ;
		public string replywords ;
		public ushort replyprivate ;
		public ulong replayplayerid ;
		private OctetsStream _os_ = new OctetsStream();
		/// <summary>
		/// Strings start as string.Empty, so a default instance has no null string fields.
		/// </summary>
		public msgdata()
		{
			dataid = string.Empty ;
			words = string.Empty ;
			likes = 0 ;
			icon = 0 ;
			sex = 0 ;
			name = string.Empty ;
			roleid = 0 ;
			isprivate = 0 ;
			time = 0 ;
			replyname = string.Empty ;
			replywords = string.Empty ;
			replyprivate = 0 ;
			replayplayerid = 0 ;
		}
		/// <summary>
		/// Stores the arguments exactly as given, so a null string passed here stays null until
		/// Marshal writes it.
		/// </summary>
		public msgdata(string dataid,string words,uint likes,ushort icon,ushort sex,string name,ulong roleid,ushort isprivate,uint time,string replyname,string replywords,ushort replyprivate,ulong replayplayerid)
		{
			this.dataid = dataid ;
			this.words = words ;
			this.likes = likes ;
			this.icon = icon ;
			this.sex = sex ;
			this.name = name ;
			this.roleid = roleid ;
			this.isprivate = isprivate ;
			this.time = time ;
			this.replyname = replyname ;
			this.replywords = replywords ;
			this.replyprivate = replyprivate ;
			this.replayplayerid = replayplayerid ;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(dataid) ;
			os.Marshal(words) ;
			os.Marshal(likes) ;
			os.Marshal(icon) ;
			os.Marshal(sex) ;
			os.Marshal(name) ;
			os.Marshal(roleid) ;
			os.Marshal(isprivate) ;
			os.Marshal(time) ;
			os.Marshal(replyname) ;
			os.Marshal(replywords) ;
			os.Marshal(replyprivate) ;
			os.Marshal(replayplayerid) ;

			return os;
		}
		/// <summary>
		/// Reads in Marshal's order. roleid and replayplayerid are 64-bit, likes and time are
		/// 32-bit, and the remaining numbers are 16-bit.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			dataid = os.Unmarshal_string() ;
			words = os.Unmarshal_string() ;
			likes = os.Unmarshal_uint() ;
			icon = os.Unmarshal_ushort() ;
			sex = os.Unmarshal_ushort() ;
			name = os.Unmarshal_string() ;
			roleid = os.Unmarshal_ulong() ;
			isprivate = os.Unmarshal_ushort() ;
			time = os.Unmarshal_uint() ;
			replyname = os.Unmarshal_string() ;
			replywords = os.Unmarshal_string() ;
			replyprivate = os.Unmarshal_ushort() ;
			replayplayerid = os.Unmarshal_ulong() ;

			return os ;
		}
		/// <summary>
		/// Clear and Init run on the shared per-instance stream before every Marshal, because the
		/// same stream serves each ToBytes call.
		/// </summary>
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			Marshal (_os_) ;
			return _os_.GetBytes();
		}
		/// <summary>
		/// Empty strings add nothing before their commas, so a default instance prints as
		/// (,,0,0,0,,0,0,0,,,0,0,).
		/// </summary>
		public override string  ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append ("(");
			_sb_.Append(dataid).Append(",") ;
			_sb_.Append(words).Append(",") ;
			_sb_.Append(likes).Append(",") ;
			_sb_.Append(icon).Append(",") ;
			_sb_.Append(sex).Append(",") ;
			_sb_.Append(name).Append(",") ;
			_sb_.Append(roleid).Append(",") ;
			_sb_.Append(isprivate).Append(",") ;
			_sb_.Append(time).Append(",") ;
			_sb_.Append(replyname).Append(",") ;
			_sb_.Append(replywords).Append(",") ;
			_sb_.Append(replyprivate).Append(",") ;
			_sb_.Append(replayplayerid).Append(",") ;
			_sb_.Append(")");
			return _sb_.ToString ();
		}
	}
}
