/*
 * Encodes and decodes message 883, which carries one lottery item value. Unmarshal(byte[]) reads
 * msgid and then lotteryitem into a fresh Data, using the shared ummarshalOct buffer. Process
 * passes the decoded Data to each registered listener, or logs the message as unhandled.
 */
namespace msg_class {
using System;
using System.Text;
using LuaFramework;
public class update_luck_lottery_s2c : IProtocol
{
    public update_luck_lottery_s2c(){ }
    public static readonly UInt16 MSGID = 883;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return update_luck_lottery_s2c.MSGID;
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
        // Listeners run in the order they were added; if one throws, later ones do not run.
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "update_luck_lottery_s2c" + " no handle ");
        }
    }

    /// <summary>
    /// Reused by every Unmarshal(byte[]) call on this instance.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public UInt16 lotteryitem;//抽奖的道具
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 883;
            lotteryitem=0;
        }
        public Data(UInt16 lotteryitem) {
            msgid = 883;
            this.lotteryitem = lotteryitem;
        }
        public OctetsStream Marshal(OctetsStream os) {
            // Example: Data(12) writes 883 and then 12, both as UInt16 values.
            os.Marshal(msgid);
            os.Marshal(lotteryitem);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            lotteryitem = os.Unmarshal_ushort();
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
            sb.Append(lotteryitem).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }
    public byte[] Marshal(System.Object data) {
        var os = new OctetsStream();
        // The cast throws InvalidCastException if data is not this Data type.
        var d = (Data)data;
        d.Marshal(os);
        return os.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
        var d = new Data();
        // Replace loads the new bytes into the shared buffer, and Init is called on it before Data
        // reads.
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        d.Unmarshal(this.ummarshalOct);
        return d;
    }

}

} // namespace
