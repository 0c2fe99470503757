namespace msg_class {
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 子弹球组.
/// </summary>
public class bullet : IMarshal {

        public ushort		bombballid;
	public List<bullet_ball>		bulletballs;

    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// 默认构造.
    /// </summary>
    public bullet() {
	// A default instance starts with an empty list, so Unmarshal on it yields only the decoded
	// balls.
	bombballid = 0;
	bulletballs = new List<bullet_ball>();
    }

    /// <summary>
    /// 初始化构造.
    /// </summary>
    public bullet(ushort bombballid, List<bullet_ball> bulletballs) {
	this.bombballid = bombballid;
	this.bulletballs = bulletballs;
    }

    /// <summary>
    /// 编码 bullet.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Marshal(OctetsStream os) {
	os.Marshal(bombballid);
	//编码 bulletballs,size:List<bullet_ball>
	{
		// The length travels as a ushort, so bulletballs must hold at most 65535 balls. The reader
		// loops on exactly this count.
		os.Marshal((ushort)bulletballs.Count);
		foreach (bullet_ball item in bulletballs) {
			os.Marshal(item);
		}
	}
	return os;
    }

    /// <summary>
    /// 解码 bullet.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Unmarshal(OctetsStream os) {
	bombballid = os.Unmarshal_ushort();
	//解码 bulletballs
	{
		// A count of 0 leaves bulletballs unchanged. Otherwise each ball is decoded in order and
		// appended to the existing list.
		int _sz_ = os.Unmarshal_ushort();
		for (; _sz_ > 0; --_sz_) {
			msg_class.bullet_ball item = new msg_class.bullet_ball();
				item.Unmarshal(os);
			bulletballs.Add(item);
		}
	}
	return os;
    }

    /// <summary>
    /// byte[] 形式编码.
    /// </summary>
    /// <returns>内容的byte[].</returns>
    public byte[] ToBytes() {
	// Clear and Init reset the reused _os_ before each encode.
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
	sb.Append(this.bombballid).Append(',');
	//打印 bulletballs
	sb.Append('[');
	foreach (msg_class.bullet_ball item in this.bulletballs){
		sb.Append(item).Append(',');
	}
	sb.Append(']');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
