/*
 * Encodes and decodes message 2384, which carries a skill ball id, a counted list of thunder ball
 * ids and a skill id. Incoming bytes go through Unmarshal(byte[]), which fills a fresh Data from
 * the shared ummarshalOct buffer. The result is then handed to Process, which passes it to every
 * registered listener. Data.Marshal and Data.Unmarshal must keep the same field order: msgid,
 * skillballid, list count, each id, skillid.
 */
namespace msg_class {
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;
public class thunderskill_s2c : IProtocol
{
    public thunderskill_s2c(){ }
    public static readonly UInt16 MSGID = 2384;

    /// <summary>
    /// Holds the handlers added and removed through the two listener methods; it is null once none
    /// remain.
    /// </summary>
    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return thunderskill_s2c.MSGID;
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
        // With no listener the message is only logged as an error, and the decoded data goes
        // nowhere.
        if (this.onReciveEvent != null)
        {
            this.onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "thunderskill_s2c" + " no handle ");
        }
    }

    /// <summary>
    /// One buffer shared by every Unmarshal(byte[]) call on this instance; each call refills it
    /// before reading.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public UInt16 skillballid;//技能球id
        public List<UInt16> thunderballids;//雷球组
        public UInt16 skillid;//技能id
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 2384;
            skillballid=0;
            thunderballids = new List<UInt16>();
            skillid=0;
        }
        public Data(UInt16 skillballid, List<UInt16> thunderballids, UInt16 skillid) {
            msgid = 2384;
            this.skillballid = skillballid;
            this.thunderballids = thunderballids;
            this.skillid = skillid;
        }
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            os.Marshal(skillballid);
            // The list is written with a UInt16 count prefix, so it must hold at most 65535 ids.
            // For ids [5, 9] the stream gets 2, 5, 9 between skillballid and skillid.
            os.Marshal((UInt16)thunderballids.Count);
            foreach(var i in thunderballids) {
                os.Marshal(i);
            }
            os.Marshal(skillid);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            skillballid = os.Unmarshal_ushort();
            // Reads the count once, then that many ids, appending them to the existing list;
            // Data() starts that list empty.
            for(int len = os.Unmarshal_ushort(); len > 0; --len) {
                var v = os.Unmarshal_ushort();
                thunderballids.Add(v);
            }
            skillid = os.Unmarshal_ushort();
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
            sb.Append(skillballid).Append(',');
            sb.Append('[');
            foreach(var i in thunderballids) {
                sb.Append(i).Append(',');
            }
            sb.Append(']');
            // Example: Data(3, [7, 8], 12) prints as (2384,3,[7,8,]12,).
            sb.Append(skillid).Append(',');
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
