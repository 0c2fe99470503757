/*
 * Holds one entry made of a ball id, two pos values and a feedballid, which are written to and
 * read from an OctetsStream in that order. spit_skill_c2s sends a list of these entries.
 */
namespace msg_class
{
	using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_ball : IMarshal
	{
		private OctetsStream _os_ = new OctetsStream();
		public ushort ballid;
		public pos ballpos;
		public pos targetballpos;
		public ushort feedballid;
		public spit_ball() {
			ballid = 0;
			// Both pos fields start as new objects because Unmarshal reads into them in place
			// rather than creating them.
			ballpos = new pos();
			targetballpos = new pos();
			feedballid = 0;
		}
		public spit_ball (ushort ballid, pos ballpos, pos targetballpos, ushort feedballid)  {
			this.ballid = ballid;
			this.ballpos = ballpos;
			this.targetballpos = targetballpos;
			this.feedballid = feedballid;
		}
		
		/// <summary>
		/// This order is the wire layout and must match Unmarshal: ballid, ballpos, targetballpos,
		/// feedballid.
		/// </summary>
		public OctetsStream Marshal (OctetsStream os) {
			os.Marshal(ballid);
			os.Marshal(ballpos);
			os.Marshal(targetballpos);
			os.Marshal(feedballid);
			return os;
		}
		 
		public OctetsStream Unmarshal (OctetsStream os){
			ballid = os.Unmarshal_ushort();
			ballpos.Unmarshal(os);
			targetballpos.Unmarshal(os);
			feedballid = os.Unmarshal_ushort();
			return os;
		}
		
		public byte[] ToBytes(){
            this._os_.Clear();
            this._os_.Init();
			Marshal(_os_);
            return _os_.GetBytes();
		}
		
		/// <summary>
		/// Each pos appears through its own ToString, and a comma follows every field, including
		/// the last.
		/// </summary>
		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(ballid).Append(","); 
			sb.Append(ballpos).Append(","); 
			sb.Append(targetballpos).Append(","); 
			sb.Append(feedballid).Append(","); 
			sb.Append(")");
			return sb.ToString();
		}
	}
}
