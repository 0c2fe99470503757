/*
 * Encodes and decodes message 717, which carries a uint result, a string deldataid and a ulong
 * delroleid after the msgid. Bytes are decoded through a stream reused per instance. Process
 * forwards the Data to the listeners added with AddReciveListener, or logs an error when there are
 * none.
 */
using System;  
using System.Text;  
namespace msg_class {
public class del_message_s2c : IProtocol {
    public static readonly ushort MSGID = 717;
    public static ushort GetMsgId() {return MSGID;}
    
    /// <summary>
    /// Every subscribed listener receives the same object. Without listeners nothing handles it
    /// beyond the error log.
    /// </summary>
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_message_s2c no handle ");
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
    
	public byte[] Marshal(object data)
	{
	    OctetsStream _os = new OctetsStream();
        ((Data)data).Marshal(_os);
		return _os.GetBytes();
	}
	
	/// <summary>
	/// A new Data is created on every call, so returned objects never share fields; only the stream
	/// is reused.
	/// </summary>
	public object Unmarshal(byte[] stream)
	{
	    Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
	
    public class Data : IMarshal {
        public Data() {msgid=MSGID;result=0;deldataid=string.Empty;delroleid=0;}
        public Data(uint result,string deldataid,ulong delroleid) {this.msgid=MSGID;this.result=result;this.deldataid=deldataid;this.delroleid=delroleid;}
        public ushort msgid;
        public uint result;
        public string deldataid;
        public ulong delroleid;
        /// <summary>
        /// The four fields are written in a fixed order, msgid, result, deldataid, delroleid, which
        /// Unmarshal mirrors exactly.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            os.Marshal(result);
            os.Marshal(deldataid);
            os.Marshal(delroleid);
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            msgid = os.Unmarshal_ushort();
            result = os.Unmarshal_uint();
            deldataid = os.Unmarshal_string();
            delroleid = os.Unmarshal_ulong();
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// With result 0, deldataid "abc" and delroleid 9 this yields "(717,0,abc,9,)".
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(result).Append(',');
            sb.Append(deldataid).Append(',');
            sb.Append(delroleid).Append(',');
            sb.Append(')');
            return sb.ToString();
		}
    };
};
}
