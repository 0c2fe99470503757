namespace msg_class {
using System.Text;

/// <summary>
/// 单个子弹球.
/// </summary>
public class bullet_ball : IMarshal {

        public ushort		ballid;
	public float		posx;
	public float		posy;
	public float		ballweight;

    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// 默认构造.
    /// </summary>
    public bullet_ball() {
	ballid = 0;
	posx = 0.0f;
	posy = 0.0f;
	ballweight = 0.0f;
    }

    /// <summary>
    /// 初始化构造.
    /// </summary>
    public bullet_ball(ushort ballid, float posx, float posy, float ballweight) {
	this.ballid = ballid;
	this.posx = posx;
	this.posy = posy;
	this.ballweight = ballweight;
    }

    /// <summary>
    /// 编码 bullet_ball.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Marshal(OctetsStream os) {
	// ballid (ushort) comes first, then posx, posy and ballweight as floats. Unmarshal must keep
	// this order.
	os.Marshal(ballid);
	os.Marshal(posx);
	os.Marshal(posy);
	os.Marshal(ballweight);
	return os;
    }

    /// <summary>
    /// 解码 bullet_ball.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Unmarshal(OctetsStream os) {
	// Each read must line up with what was written. Reading a different width here would misalign
	// all three floats after it.
	ballid = os.Unmarshal_ushort();
	posx = os.Unmarshal_float();
	posy = os.Unmarshal_float();
	ballweight = os.Unmarshal_float();
	return os;
    }

    /// <summary>
    /// byte[] 形式编码.
    /// </summary>
    /// <returns>内容的byte[].</returns>
    public byte[] ToBytes() {
	// Clear and Init reset the instance buffer so repeated ToBytes calls carry no bytes over.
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
	sb.Append(this.ballid).Append(',');
	sb.Append(this.posx).Append(',');
	sb.Append(this.posy).Append(',');
	sb.Append(this.ballweight).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
