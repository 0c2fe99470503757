/*
 * Handles message 784, whose Data carries nothing but its msgid. Decoded objects go to the
 * listeners added with AddReciveListener, or an error is logged when there are none.
 */
using System;  
using System.Text;  
namespace msg_class {
public class del_picture_s2c : IProtocol {
    public static readonly ushort MSGID = 784;
    public static ushort GetMsgId() {return MSGID;}
    
    /// <summary>
    /// Runs each subscribed listener. Removing the last listener leaves the event null, which leads
    /// to the error branch.
    /// </summary>
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_picture_s2c no handle ");
        }
    }
    
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent+=p;
    }
    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent-=p;
    }
    
    
    /// <summary>
    /// Reused across Unmarshal calls, and reset by Replace and Init before each decode.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();
    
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
        public Data() {msgid=MSGID;}
        public ushort msgid;
        /// <summary>
        /// Only the msgid is written, so the encoded body has no other fields.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            msgid = os.Unmarshal_ushort();
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// For a default Data this yields "(784,)".
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(')');
            return sb.ToString();
		}
    };
};
}
