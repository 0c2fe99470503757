/*
 * Encodes and decodes message 2313, whose body after the msgid holds eatballid, targetballid, a
 * byte targettype, a float weight, eatlifes and targetlifes. Decoding reads these seven values
 * from a reused stream into a new Data. Process forwards the result to the listeners registered
 * with AddReciveListener, or logs an error when there are none.
 */
using System;  
using System.Text;  
namespace msg_class {
public class eat_ball_s2c : IProtocol {
    public static readonly ushort MSGID = 2313;
    public static ushort GetMsgId() {return MSGID;}
    
    /// <summary>
    /// Every subscribed listener receives the object. If none are subscribed, only the error is
    /// logged.
    /// </summary>
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_ball_s2c no handle ");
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
    /// This stream is reused by each Unmarshal call, and Replace and Init reset it before every
    /// decode.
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
        public Data() {msgid=MSGID;eatballid=0;targetballid=0;targettype=0;weight=0;eatlifes=0;targetlifes=0;}
        /// <summary>
        /// The parameters follow the same order as the wire layout.
        /// </summary>
        public Data(ushort eatballid,ushort targetballid,byte targettype,float weight,ushort eatlifes,ushort targetlifes) {this.msgid=MSGID;this.eatballid=eatballid;this.targetballid=targetballid;this.targettype=targettype;this.weight=weight;this.eatlifes=eatlifes;this.targetlifes=targetlifes;}
        public ushort msgid;
        public ushort eatballid;
        public ushort targetballid;
        public byte targettype;
        public float weight;
        public ushort eatlifes;
        public ushort targetlifes;
        /// <summary>
        /// Each field is written with the overload chosen by its declared type, byte, float or
        /// ushort.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            os.Marshal(eatballid);
            os.Marshal(targetballid);
            os.Marshal(targettype);
            os.Marshal(weight);
            os.Marshal(eatlifes);
            os.Marshal(targetlifes);
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // Each Unmarshal_ call names its type explicitly and must stay in step with the field
            // order and types used by Marshal.
            msgid = os.Unmarshal_ushort();
            eatballid = os.Unmarshal_ushort();
            targetballid = os.Unmarshal_ushort();
            targettype = os.Unmarshal_byte();
            weight = os.Unmarshal_float();
            eatlifes = os.Unmarshal_ushort();
            targetlifes = os.Unmarshal_ushort();
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// weight is appended with StringBuilder.Append(float), which formats it using the current
        /// culture.
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append(eatballid).Append(',');
            sb.Append(targetballid).Append(',');
            sb.Append(targettype).Append(',');
            // With values 1, 2, 0, 1.5, 3 and 4 this yields "(2313,1,2,0,1.5,3,4,)" where the
            // decimal separator is a point.
            sb.Append(weight).Append(',');
            sb.Append(eatlifes).Append(',');
            sb.Append(targetlifes).Append(',');
            sb.Append(')');
            return sb.ToString();
		}
    };
};
}
