/*
 * Encodes and decodes message 2364, which carries a ulong roleid and a variable-length list of
 * uint buffid values after the msgid. Decoding goes through a reused stream into a new Data.
 * Process forwards the result to the listeners registered with AddReciveListener, or logs an error
 * when there are none.
 */
using System;  
using System.Collections.Generic;  
using System.Text;  
namespace msg_class {
public class del_buff_s2c : IProtocol {
    public static readonly ushort MSGID = 2364;
    public static ushort GetMsgId() {return MSGID;}
    
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_buff_s2c no handle ");
        }
    }
    
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent+=p;
    }
    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent-=p;
    }
    
    
    private OctetsStream ummarshalOct = new OctetsStream();
    
	/// <summary>
	/// Casts the argument to Data, so any other type throws InvalidCastException.
	/// </summary>
	public byte[] Marshal(object data)
	{
	    OctetsStream _os = new OctetsStream();
        ((Data)data).Marshal(_os);
		return _os.GetBytes();
	}
	
	public object Unmarshal(byte[] stream)
	{
	    Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
	
    public class Data : IMarshal {
        public Data() {msgid=MSGID;roleid=0;buffid= new List<uint>();}
        public Data(ulong roleid,List<uint>buffid) {this.msgid=MSGID;this.roleid=roleid;this.buffid=buffid;}
        public ushort msgid;
        public ulong roleid;
        public List<uint>buffid;
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            os.Marshal(roleid);
            // The element count goes first, as a ushort, so Unmarshal knows how many uints follow.
            // Because the prefix is a ushort, it can state at most 65535 entries.
            os.Marshal((ushort)buffid.Count);
            foreach (uint _v0 in buffid)
            {
os.Marshal(_v0);
}
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            msgid = os.Unmarshal_ushort();
            roleid = os.Unmarshal_ulong();
            // Reads the count and then reads one uint per pass. A count of 3 reads three uints,
            // and a count of 0 reads none. Entries are appended, so this depends on buffid
            // starting empty, as the parameterless constructor used by Unmarshal(byte[]) leaves
            // it.
            for(int _n_= os.Unmarshal_ushort(); _n_ > 0; --_n_)
            { 
            uint _v0;
_v0 = os.Unmarshal_uint();
            buffid.Add(_v0);
            }
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// For roleid 7 and buffs 1 and 2 this yields "(2364,7,[1,2,])".
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(roleid).Append(',');
            sb.Append('[');
            foreach (uint _v0 in buffid)
            {
            sb.Append(_v0).Append(',');
}
            sb.Append(']');
            sb.Append(')');
            return sb.ToString();
		}
    };
};
}
