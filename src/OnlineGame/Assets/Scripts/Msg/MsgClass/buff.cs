namespace msg_class {
using System.Text;

/// <summary>
/// buff信息
/// </summary>
public class buff : IMarshal {

        public uint		buffid;
	public ushort		effectid;

    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// 默认构造.
    /// </summary>
    public buff() {
	buffid = 0;
	effectid = 0;
    }

    /// <summary>
    /// 初始化构造.
    /// </summary>
    public buff(uint buffid, ushort effectid) {
	this.buffid = buffid;
	this.effectid = effectid;
    }

    /// <summary>
    /// 编码 buff.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Marshal(OctetsStream os) {
	// buffid (uint) comes before effectid (ushort). Unmarshal reads in this same order and these
	// widths.
	os.Marshal(buffid);
	os.Marshal(effectid);
	return os;
    }

    /// <summary>
    /// 解码 buff.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Unmarshal(OctetsStream os) {
	// Reading effectid before buffid would misplace both values.
	buffid = os.Unmarshal_uint();
	effectid = os.Unmarshal_ushort();
	return os;
    }

    /// <summary>
    /// byte[] 形式编码.
    /// </summary>
    /// <returns>内容的byte[].</returns>
    public byte[] ToBytes() {
	// _os_ is reused across calls, so it is cleared and re-initialised before each encode.
	this._os_.Clear();
	this._os_.Init();
	this.Marshal(this._os_);
	return this._os_.GetBytes();
    }

        /// <summary>
        /// 调试内容.
        /// </summary>
        /// <returns>内容字符串.</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
	sb.Append(this.buffid).Append(',');
	sb.Append(this.effectid).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
