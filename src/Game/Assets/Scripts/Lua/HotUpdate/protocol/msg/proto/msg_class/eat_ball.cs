/*
 * Encodes and decodes message 2312, whose body is a msgid followed by two ushort values, eatballid
 * and targetballid. Unmarshal fills a new Data from a reused stream. Process forwards the result
 * to the listeners added with AddReciveListener, or logs an error when there are none.
 */
using System;  
using System.Text;  
namespace msg_class {
public class eat_ball_c2s : IProtocol {
    public static readonly ushort MSGID = 2312;
    public static ushort GetMsgId() {return MSGID;}
    
    /// <summary>
    /// Each subscribed listener runs with the object. Without listeners the object is dropped after
    /// the error log.
    /// </summary>
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_ball_c2s no handle ");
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
	/// A new Data is filled on each call; only the stream object is reused.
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
        public Data() {msgid=MSGID;eatballid=0;targetballid=0;}
        /// <summary>
        /// The constructor parameters follow the wire order used by Marshal and Unmarshal.
        /// </summary>
        public Data(ushort eatballid,ushort targetballid) {this.msgid=MSGID;this.eatballid=eatballid;this.targetballid=targetballid;}
        public ushort msgid;
        public ushort eatballid;
        public ushort targetballid;
        /// <summary>
        /// Writes msgid, eatballid and targetballid in that order. Swapping the two ids here
        /// without swapping them in Unmarshal would exchange them on decode.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            os.Marshal(eatballid);
            os.Marshal(targetballid);
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            msgid = os.Unmarshal_ushort();
            eatballid = os.Unmarshal_ushort();
            targetballid = os.Unmarshal_ushort();
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// With eatballid 4 and targetballid 9 this yields "(2312,4,9,)".
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(eatballid).Append(',');
            sb.Append(targetballid).Append(',');
            sb.Append(')');
            return sb.ToString();
		}
    };
};
}
