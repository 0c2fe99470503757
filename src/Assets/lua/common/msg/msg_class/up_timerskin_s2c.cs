/*
 * Encodes and decodes message 480, which sends one time-limited skin: a skin id and its creation
 * time, preceded by msgid. These are the same two fields time_skin holds, in the same order.
 * Unmarshal(byte[]) builds a fresh Data from the shared ummarshalOct buffer, and Process passes it
 * to the registered listeners.
 */
namespace msg_class {
using System;
using System.Text;
using LuaFramework;
public class up_timerskin_s2c : IProtocol
{
    public up_timerskin_s2c(){ }
    /// <summary>
    /// Must equal the 480 that both Data constructors write into msgid.
    /// </summary>
    public static readonly UInt16 MSGID = 480;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return up_timerskin_s2c.MSGID;
    }
    public void AddReciveListener(ProtocolDelegate p)
    {
        this.onReciveEvent += p;
    }
    public void RemoveReciveListener(ProtocolDelegate p)
    {
        this.onReciveEvent -= p;
    }
    public void Process(System.Object data)
    {
        // Without a listener the decoded skin is logged as unhandled and dropped.
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "up_timerskin_s2c" + " no handle ");
        }
    }

    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public Int32 skinid;//时限皮肤id
        public UInt32 createtime;//合成时间
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 480;
            skinid=0;
            createtime=0;
        }
        public Data(Int32 skinid, UInt32 createtime) {
            msgid = 480;
            this.skinid = skinid;
            this.createtime = createtime;
        }
        /// <summary>
        /// The order msgid, skinid, createtime must match Unmarshal. skinid is signed and
        /// createtime unsigned, so each side must use the matching int or uint call.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            os.Marshal(skinid);
            os.Marshal(createtime);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            skinid = os.Unmarshal_int();
            createtime = os.Unmarshal_uint();
            return os;
        }
        /// <summary>
        /// Clear and Init run on the per-instance _os_ before each encode, whereas Marshal(object)
        /// uses a new stream every time.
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
            sb.Append(msgid).Append(',');
            sb.Append(skinid).Append(',');
            sb.Append(createtime).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
    public byte[] Marshal(System.Object data) {
        var os = new OctetsStream();
        var d = (Data)data;
        d.Marshal(os);
        return os.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
        // A new Data per call, so its fields never carry values from an earlier decode.
        var d = new Data();
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        d.Unmarshal(this.ummarshalOct);
        return d;
    }

}

} // namespace
