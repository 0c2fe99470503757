/*
 * Builds message 56, which sends an auth block, a counted list of server ids and a gate_player
 * record; the same layout can also be decoded. Every Data constructor fetches auth from
 * NetworkManager.Instance().GetHttpAuth(msgid), and Marshal writes that auth right after msgid.
 * Unmarshal(byte[]) creates a Data, which fetches its own auth. It then reads into that auth
 * object and the nested gate record.
 */
namespace msg_class {
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;
public class update_gate_center_c2s : IProtocol
{
    public update_gate_center_c2s(){ }
    public static readonly UInt16 MSGID = 56;

    event ProtocolDelegate onReciveEvent;
	public static UInt16 GetMsgId() {
        return update_gate_center_c2s.MSGID;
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "update_gate_center_c2s" + " no handle ");
        }
    }

    private OctetsStream ummarshalOct = new OctetsStream();

    public class Data : IMarshal {
        public UInt16 msgid;//协议id
        public http_auth auth;//认证数据
        public List<UInt16> serverids;//服务器列表
        public gate_player gate;//玩家信息
        
        private OctetsStream _os_ = new OctetsStream();
        public Data() {
            msgid = 56;
            // msgid is set on the line above because GetHttpAuth takes it as its argument.
            auth = NetworkManager.Instance().GetHttpAuth(msgid);
            serverids = new List<UInt16>();
            gate = new gate_player();
        }
        public Data(List<UInt16> serverids, gate_player gate) {
            msgid = 56;
            auth = NetworkManager.Instance().GetHttpAuth(msgid);
            this.serverids = serverids;
            this.gate = gate;
        }
        public OctetsStream Marshal(OctetsStream os) {
            os.Marshal(msgid);
            os.Marshal(auth);
            // A UInt16 count prefix limits the list to 65535 ids. For serverids [1, 4] the stream
            // is 56, auth, 2, 1, 4, then the gate record.
            os.Marshal((UInt16)serverids.Count);
            foreach(var i in serverids) {
                os.Marshal(i);
            }
            os.Marshal(gate);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            // Reads into the auth object obtained in the constructor rather than creating a new
            // one.
            auth.Unmarshal(os);
            for(int len = os.Unmarshal_ushort(); len > 0; --len) {
                var v = os.Unmarshal_ushort();
                serverids.Add(v);
            }
            // gate decodes itself in place, so the nested gate_player must be read after the id
            // list, matching the write order.
            gate.Unmarshal(os);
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
            sb.Append(auth).Append(',');
            sb.Append('[');
            foreach(var i in serverids) {
                sb.Append(i).Append(',');
            }
            sb.Append(']');
            sb.Append(gate).Append(',');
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
