/*
 * Encodes and decodes message 2353, whose body is a msgid followed by a count-prefixed list of
 * eatball values. Unmarshal builds a new Data from a reused stream. Process forwards the result to
 * the listeners added with AddReciveListener, or logs an error when there are none.
 */
using System;  
using System.Collections.Generic;  
using System.Text;  
namespace msg_class {
public class eat_more_balls_c2s : IProtocol {
    public static readonly ushort MSGID = 2353;
    public static ushort GetMsgId() {return MSGID;}
    
    /// <summary>
    /// All listeners get the same object. With none, the data goes unhandled apart from the log.
    /// </summary>
    public void Process(object data) {
        if (onReciveEvent != null) {
        onReciveEvent(data);
        }else{
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_more_balls_c2s no handle ");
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
        public Data() {msgid=MSGID;balls= new List<eatball>();}
        public Data(List<eatball>balls) {this.msgid=MSGID;this.balls=balls;}
        public ushort msgid;
        public List<eatball>balls;
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(msgid);
            // The list length goes first, as a ushort, so the decoder knows how many elements
            // follow.
            os.Marshal((ushort)balls.Count);
            foreach (eatball _v0 in balls)
            {
// Each element writes itself through its own IMarshal implementation.
os.Marshal((IMarshal)_v0);
}
            return os;
        }
        
        public OctetsStream Unmarshal(OctetsStream os)
        {
            msgid = os.Unmarshal_ushort();
            // Reads the count and then creates and fills a new eatball on each pass. A count of 2
            // yields two new elements appended to balls, which the parameterless constructor
            // leaves empty.
            for(int _n_= os.Unmarshal_ushort(); _n_ > 0; --_n_)
            { 
            eatball _v0 = new eatball();
            _v0.Unmarshal(os);
            balls.Add(_v0);
            }
            return os;
        }
        
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes() { _os_.Clear();_os_.Init();Marshal(_os_); return _os_.GetBytes();}
        /// <summary>
        /// Elements appear through their own ToString. An empty list yields "(2353,[])".
        /// </summary>
        public override string ToString() 
        {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(msgid).Append(',');
            sb.Append('[');
            foreach (eatball _v0 in balls)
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
