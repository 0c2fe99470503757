/*
 * Encodes and decodes message 662, which carries a list of fans_data entries. Each entry handles
 * its own fields: Marshal hands every element to the stream, and Unmarshal creates a new fans_data
 * per entry and has it read itself. Unmarshal(byte[]) fills a fresh Data from the shared
 * ummarshalOct buffer. Process then passes the result to the registered listeners, or logs an
 * error if there are none.
 */
namespace msg_class {
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;
public class update_fans_s2c : IProtocol
{
    public update_fans_s2c(){ }
    public static readonly UInt16 MSGID = 662;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return update_fans_s2c.MSGID;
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
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "update_fans_s2c" + " no handle ");
        }
    }

    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public List<fans_data> fans;//粉丝列表
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 662;
            fans = new List<fans_data>();
        }
        public Data(List<fans_data> fans) {
            msgid = 662;
            this.fans = fans;
        }
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            // A UInt16 count precedes the entries, so the list must hold at most 65535. With two
            // fans the stream holds 662, then 2, then both encoded entries.
            os.Marshal((UInt16)fans.Count);
            foreach(var i in fans) {
                os.Marshal(i);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            // Count 0 leaves the list empty. Entries are appended rather than replacing existing
            // ones, which is why Unmarshal(byte[]) always decodes into a new Data.
            for(int len = os.Unmarshal_ushort(); len > 0; --len) {
                fans_data v = new fans_data();
                v.Unmarshal(os);
                fans.Add(v);
            }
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
            sb.Append('[');
            // Each entry prints through fans_data's own ToString.
            foreach(var i in fans) {
                sb.Append(i).Append(',');
            }
            sb.Append(']');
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
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        d.Unmarshal(this.ummarshalOct);
        return d;
    }

}

} // namespace
