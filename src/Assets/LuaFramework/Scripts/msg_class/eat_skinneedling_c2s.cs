/*
 * Defines message 2327, which carries two ball IDs and a list of pos values. Data serializes
 * msgid, eatballid, targetballid, then a ushort count and each pos, and Unmarshal reads them back
 * in that same order. The outer class implements IProtocol by casting to Data for sending and by
 * decoding into a fresh Data for listeners.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class eat_skinneedling_c2s:IProtocol{
	public eat_skinneedling_c2s(){
	}
	public static readonly ushort MSGID = 2327;
	public class Data :IMarshal{
		public ushort msgid;
		public ushort eatballid;
		public ushort targetballid;
		public List<pos> createballpos;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 2327;
			eatballid = 0;
			targetballid = 0;
			createballpos = new List<pos>();
		}
		public Data(ushort eatballid, ushort targetballid, List<pos> createballpos){
			msgid = 2327;
			this.eatballid = eatballid;
			this.targetballid = targetballid;
			this.createballpos = createballpos;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(eatballid);
			os.Marshal(targetballid);
			// The count goes out as ushort, so createballpos must hold at most 65535 positions.
			// Above that, the count written no longer matches the items written.
			os.Marshal((ushort)createballpos.Count);
			foreach( pos item in createballpos ){
				os.Marshal( item );
			}
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			eatballid = os.Unmarshal_ushort();
			targetballid = os.Unmarshal_ushort();
			for (int i4 = os.Unmarshal_ushort(); i4 > 0; i4--) {
				pos item = new pos();
				item.Unmarshal ( os );
				createballpos.Add( item );
			}
			return os;
		}
		public byte[] ToBytes(){
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(eatballid).Append(',');
			sb.Append(targetballid).Append(',');
			sb.Append('[');
			foreach (pos item in createballpos) {
				sb.Append( item ).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	}

	
	/// <summary>
	/// Every Unmarshal call on this instance reuses this stream, and each call replaces its content
	/// with the incoming bytes before reading.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	public static ushort GetMsgId() {
        return MSGID;
    }
    //self define code
    private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent += p;

    }
    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent -= p;

    }
    public void Process(object data) {

        if (onReciveEvent != null) {
            onReciveEvent(data);
        }else{
             // With no listener subscribed, the decoded message is only logged as unhandled and
             // goes no further.
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_skinneedling_c2s no handle ");
        }
    }
    public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		(( Data )data).Marshal(os);
		return os.GetBytes();
	}
    public object Unmarshal(byte[] stream) {
		Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
        return data;
	}
}
}
