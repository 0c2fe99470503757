/*
 * Holds a ball id and a buff id as two unsigned 16-bit values and converts them to and from an
 * OctetsStream. Unlike the protocol classes, it writes no message id before them.
 */
using UnityEngine;
using LuaFramework;
using LitJson;

namespace msg_class
{
	/// <summary>
	/// 替换Buff界面的数据
	/// </summary>
	public class replace_buff : IMarshal
    {

		/// <summary>
		/// 弹珠id
		/// </summary>
		public ushort ballid;

		/// <summary>
		/// buffid
		/// </summary>
		public ushort buffid;

		private OctetsStream _os_ = new OctetsStream();
		//默认构造函数
        public replace_buff()
        {
			ballid = 0;
			buffid = 0;
        }
        //带参构造函数,
        public replace_buff(ushort ballid, ushort buffid)
        {
			this.ballid = ballid;
			this.buffid = buffid;
		}

        /// <summary>
        /// Writes ballid then buffid, and Unmarshal reads in that order, so swapping either side
        /// swaps the two values.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
			os.Marshal(this.ballid);
			os.Marshal(this.buffid);
			return os;
		}
        public OctetsStream Unmarshal(OctetsStream os)
        {
			this.ballid = os.Unmarshal_ushort();
			this.buffid = os.Unmarshal_ushort();
			return os;
		}

		public byte[] ToBytes() {
			this._os_.Clear();
			this._os_.Init();
			this.Marshal(this._os_);
			return this._os_.GetBytes();
		}

		/// <summary>
		/// replace_buff(3, 7) prints as "(3,7,)".
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.ballid).Append(',');
			sb.Append(this.buffid).Append(',');
			sb.Append(')');
			return sb.ToString();
		}

	}
}
