/*
 * Holds a time-limited skin record, a skin id and a creation time, for other messages to embed. It
 * has no msgid and writes only skinid then createtime, so Unmarshal must read them back in that
 * order, signed first and unsigned second.
 */
namespace msg_class {
using System;
using System.Text;
using LuaFramework;
public class time_skin : IMarshal {
    public Int32 skinid;//时限皮肤id
    public UInt32 createtime;//合成时间

    private OctetsStream _os_ = new OctetsStream();
    public time_skin() {
        skinid=0;
        createtime=0;
    }
    public time_skin(Int32 skinid, UInt32 createtime) {
        this.skinid = skinid;
        this.createtime = createtime;
    }
    public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(skinid);
        os.Marshal(createtime);
        return os;
    }
    public OctetsStream Unmarshal(OctetsStream os) {
        skinid = os.Unmarshal_int();
        createtime = os.Unmarshal_uint();
        return os;
    }
    /// <summary>
    /// Reuses the per-instance _os_, running Clear and Init before each encode.
    /// </summary>
    public byte[] ToBytes() {
        this._os_.Clear();
        this._os_.Init();
        this.Marshal(this._os_);
        return this._os_.GetBytes();
    }
    public override string ToString (){
        StringBuilder sb = new StringBuilder();
        sb.Append('(');
        sb.Append(skinid).Append(',');
        sb.Append(createtime).Append(',');
        sb.Append(')');
        return sb.ToString();
    }
}

} // namespace
