/*
 * Holds one entry made of fatherballid, selfballid and four floats: posx, posy, weight and
 * fatherweight. These are written to and read from an OctetsStream in that order, and
 * spit_skill_s2c carries a list of these entries. The file has no nested objects, so Unmarshal
 * only reassigns fields and needs no prepared instances.
 */
namespace msg_class
{
	using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_skill_ball : IMarshal
	{
		private OctetsStream _os_ = new OctetsStream();
		public ushort fatherballid;
		public ushort selfballid;
		public float posx;
		public float posy;
		public float weight;
		public float fatherweight;
		public spit_skill_ball() {
			fatherballid = 0;
			selfballid = 0;
			posx = 0;
			posy = 0;
			weight = 0;
			fatherweight = 0;
		}
		public spit_skill_ball (ushort fatherballid, ushort selfballid, float posx, float posy, float weight, float fatherweight)  {
			this.fatherballid = fatherballid;
			this.selfballid = selfballid;
			this.posx = posx;
			this.posy = posy;
			this.weight = weight;
			this.fatherweight = fatherweight;
		}
		
		/// <summary>
		/// Both ids come first, then the four floats. Unmarshal reads them in the same order, so
		/// reordering fields here without changing it there would misread every value.
		/// </summary>
		public OctetsStream Marshal (OctetsStream os) {
			os.Marshal(fatherballid);
			os.Marshal(selfballid);
			os.Marshal(posx);
			os.Marshal(posy);
			os.Marshal(weight);
			os.Marshal(fatherweight);
			return os;
		}
		 
		public OctetsStream Unmarshal (OctetsStream os){
			fatherballid = os.Unmarshal_ushort();
			selfballid = os.Unmarshal_ushort();
			posx = os.Unmarshal_float();
			posy = os.Unmarshal_float();
			weight = os.Unmarshal_float();
			fatherweight = os.Unmarshal_float();
			return os;
		}
		
		public byte[] ToBytes(){
            this._os_.Clear();
            this._os_.Init();
			Marshal(_os_);
            return _os_.GetBytes();
		}
		
		/// <summary>
		/// For example, ids 1 and 2, position 3 by 4, weight 10 and fatherweight 20 give
		/// (1,2,3,4,10,20,). Float text follows the current culture, so a value like 3.5 can print
		/// as 3,5.
		/// </summary>
		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(fatherballid).Append(","); 
			sb.Append(selfballid).Append(","); 
			sb.Append(posx).Append(","); 
			sb.Append(posy).Append(","); 
			sb.Append(weight).Append(","); 
			sb.Append(fatherweight).Append(","); 
			sb.Append(")");
			return sb.ToString();
		}
	}
}
