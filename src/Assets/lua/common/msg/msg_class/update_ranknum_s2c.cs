/*
 * Encodes and decodes message 563, which reports a rank position for one rank type.
 * Unmarshal(byte[]) reads msgid, ranktype and ranknum, in that order, into a fresh Data through
 * the shared ummarshalOct buffer. Process then gives it to each registered listener, or logs an
 * error when none is registered.
 */
namespace msg_class {
using System;
using System.Text;
using LuaFramework;
public class update_ranknum_s2c : IProtocol
{
    public update_ranknum_s2c(){ }
    public static readonly UInt16 MSGID = 563;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return update_ranknum_s2c.MSGID;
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
        // The event is null when no listener remains, which selects the error branch.
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "update_ranknum_s2c" + " no handle ");
        }
    }

    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public UInt16 ranktype;//排行榜
        public UInt32 ranknum;//排行
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 563;
            ranktype=0;
            ranknum=0;
        }
        public Data(UInt16 ranktype, UInt32 ranknum) {
            msgid = 563;
            this.ranktype = ranktype;
            this.ranknum = ranknum;
        }
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            // ranktype is a UInt16 and ranknum a UInt32, so the reader must use the ushort then
            // the uint call. Example: Data(2, 15) writes 563, 2, 15.
            os.Marshal(ranktype);
            os.Marshal(ranknum);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            ranktype = os.Unmarshal_ushort();
            ranknum = os.Unmarshal_uint();
            return os;
        }
        public byte[] ToBytes() {
            this._os_.Clear();
            this._os_.Init();
            // Clear and Init run on the reused _os_ before each encode.
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }
        public override string ToString (){
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(ranktype).Append(',');
            // Example: Data(2, 15) prints as (563,2,15,).
            sb.Append(ranknum).Append(',');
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
        var d = new Data();
        // The shared buffer is refilled with this stream, and Init is called on it before reading.
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        d.Unmarshal(this.ummarshalOct);
        return d;
    }

}

} // namespace
