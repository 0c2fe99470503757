/*
 * Carries five numeric fields (slot, protoid, num, state, boxtime) as a record that can be written
 * to and read back from an OctetsStream. ToBytes encodes it on its own and ToString prints it. The
 * field order in Marshal defines the layout that Unmarshal reads.
 */
namespace msg_class {
using System.Text;

/// <summary>
/// 交易中心，宝箱物品
/// </summary>
public class boxitem : IMarshal {

        public ushort		slot;
	public uint		protoid;
	public uint		num;
	public ushort		state;
	public uint		boxtime;

    /// <summary>
    /// All ToBytes calls on this instance share this stream, and ToBytes calls Clear and Init on it
    /// before each encode.
    /// </summary>
    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// 默认构造.
    /// </summary>
    public boxitem() {
	slot = 0;
	protoid = 0;
	num = 0;
	state = 0;
	boxtime = 0;
    }

    /// <summary>
    /// 初始化构造.
    /// </summary>
    public boxitem(ushort slot, uint protoid, uint num, ushort state, uint boxtime) {
	this.slot = slot;
	this.protoid = protoid;
	this.num = num;
	this.state = state;
	this.boxtime = boxtime;
    }

    /// <summary>
    /// 编码 boxitem.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Marshal(OctetsStream os) {
	// The layout is two ushorts and three uints in the order slot, protoid, num, state, boxtime.
	// Unmarshal mirrors it with matching Unmarshal_ushort and Unmarshal_uint calls, so a type
	// change here needs the same change there.
	os.Marshal(slot);
	os.Marshal(protoid);
	os.Marshal(num);
	os.Marshal(state);
	os.Marshal(boxtime);
	return os;
    }

    /// <summary>
    /// 解码 boxitem.
    /// </summary>
    /// <param name="os"> OctetsStream.</param>
    /// <returns> OctetsStream.</returns>
    public OctetsStream Unmarshal(OctetsStream os) {
	slot = os.Unmarshal_ushort();
	protoid = os.Unmarshal_uint();
	num = os.Unmarshal_uint();
	state = os.Unmarshal_ushort();
	boxtime = os.Unmarshal_uint();
	return os;
    }

    /// <summary>
    /// byte[] 形式编码.
    /// </summary>
    /// <returns>内容的byte[].</returns>
    public byte[] ToBytes() {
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
	// Example: slot 1, protoid 300, num 2, state 0 and boxtime 60 give "(1,300,2,0,60,)".
	sb.Append(this.slot).Append(',');
	sb.Append(this.protoid).Append(',');
	sb.Append(this.num).Append(',');
	sb.Append(this.state).Append(',');
	sb.Append(this.boxtime).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
