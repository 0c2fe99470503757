/*
 * Encodes and decodes message 878, which carries one charge gold amount. Unmarshal(byte[]) decodes
 * into a fresh Data through the shared ummarshalOct buffer. Process then hands the result to each
 * registered listener, or logs an error when there is none. The wire order is msgid, then
 * chargegold.
 */
namespace msg_class {
using System;
using System.Text;
using LuaFramework;
public class up_chargegold_s2c : IProtocol
{
    public up_chargegold_s2c(){ }
    public static readonly UInt16 MSGID = 878;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return up_chargegold_s2c.MSGID;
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
        // Subscribers run in the order they were added; if one throws, the ones after it are not
        // called.
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "up_chargegold_s2c" + " no handle ");
        }
    }

    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public UInt32 chargegold;//充值钻石数
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 878;
            chargegold=0;
        }
        public Data(UInt32 chargegold) {
            msgid = 878;
            this.chargegold = chargegold;
        }
        public OctetsStream Marshal(OctetsStream os) {
            // Example: Data(500) writes 878 and then 500.
            os.Marshal(msgid);
            os.Marshal(chargegold);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            // chargegold is unsigned, so it is read with the uint call to match the writer.
            chargegold = os.Unmarshal_uint();
            return os;
        }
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
            sb.Append(chargegold).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
    public byte[] Marshal(System.Object data) {
        var os = new OctetsStream();
        // The cast throws InvalidCastException if data is not this Data type, and a null data
        // fails on the Marshal call.
        var d = (Data)data;
        d.Marshal(os);
        return os.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
        var d = new Data();
        // The shared buffer is refilled with this stream, and Init is called on it before Data
        // reads.
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        d.Unmarshal(this.ummarshalOct);
        return d;
    }

}

} // namespace
