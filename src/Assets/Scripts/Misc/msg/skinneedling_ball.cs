/*
 * Holds one entry made of a ball id, a skinneedlingid and a pos value. Marshal and Unmarshal write
 * and read these fields in that order on an OctetsStream.
 */
namespace msg_class
{
	using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class skinneedling_ball : IMarshal
	{
		private OctetsStream _os_ = new OctetsStream();
		public ushort ballid;
		public ushort skinneedlingid;
		public pos posdata;
		public skinneedling_ball() {
			ballid = 0;
			skinneedlingid = 0;
			// posdata starts as a new pos because Unmarshal reads into the existing instance
			// rather than creating one.
			posdata = new pos();
		}
		public skinneedling_ball (ushort ballid, ushort skinneedlingid, pos posdata)  {
			this.ballid = ballid;
			this.skinneedlingid = skinneedlingid;
			this.posdata = posdata;
		}
		
		/// <summary>
		/// The pos is written through its own marshalling, directly after the two ids, and
		/// Unmarshal expects it in the same place.
		/// </summary>
		public OctetsStream Marshal (OctetsStream os) {
			os.Marshal(ballid);
			os.Marshal(skinneedlingid);
			os.Marshal(posdata);
			return os;
		}
		 
		public OctetsStream Unmarshal (OctetsStream os){
			ballid = os.Unmarshal_ushort();
			skinneedlingid = os.Unmarshal_ushort();
			posdata.Unmarshal(os);
			return os;
		}
		
		public byte[] ToBytes(){
            this._os_.Clear();
            this._os_.Init();
			Marshal(_os_);
            return _os_.GetBytes();
		}
		
		/// <summary>
		/// The nested pos appears through its own ToString. A comma follows every field, including
		/// the last.
		/// </summary>
		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(ballid).Append(","); 
			sb.Append(skinneedlingid).Append(","); 
			sb.Append(posdata).Append(","); 
			sb.Append(")");
			return sb.ToString();
		}
	}
}
