/*
 * Holds one entry of four public fields (roleid, name, icon, channel) and converts it to and from
 * an OctetsStream. Marshal and Unmarshal walk the fields in the same order. ToBytes encodes into a
 * stream the instance keeps, and ToString renders the values for logs.
 */
namespace msg_class {
using System.Text;

public class blackmem : IMarshal {

        public ulong		roleid;
	public string		name;
	public ushort		icon;
	public string		channel;

    /// <summary>
    /// Every ToBytes call on this instance reuses this stream instead of allocating a new one.
    /// </summary>
    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// 默认构造.
    /// </summary>
    public blackmem() {
	roleid = 0;
	name = string.Empty;
	icon = 0;
	channel = string.Empty;
    }

    /// <summary>
    /// 初始化构造.
    /// </summary>
    public blackmem(ulong roleid, string name, ushort icon, string channel) {
	this.roleid = roleid;
	this.name = name;
	this.icon = icon;
	this.channel = channel;
    }

    /// <summary>
    /// 编码 blackmem.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Marshal(OctetsStream os) {
	// The wire order is roleid, name, icon, channel, and Unmarshal reads in exactly this order, so
	// reorder both together.
	os.Marshal(roleid);
	os.Marshal(name);
	os.Marshal(icon);
	os.Marshal(channel);
	return os;
    }

    /// <summary>
    /// 解码 blackmem.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Unmarshal(OctetsStream os) {
	roleid = os.Unmarshal_ulong();
	name = os.Unmarshal_string();
	icon = os.Unmarshal_ushort();
	channel = os.Unmarshal_string();
	return os;
    }

    /// <summary>
    /// byte[] 形式编码.
    /// </summary>
    /// <returns>内容的byte[].</returns>
    public byte[] ToBytes() {
	// Clear and Init run on the reused _os_ before each encode, then its bytes are returned.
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
            // For roleid 7, name "a", icon 2 and channel "b" this yields "(7,a,2,b,)", with each
            // value followed by a comma.
            sb.Append('(');
	sb.Append(this.roleid).Append(',');
	sb.Append(this.name).Append(',');
	sb.Append(this.icon).Append(',');
	sb.Append(this.channel).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
