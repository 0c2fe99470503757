/*
 * Carries server-to-client message 2354, which holds a list of eatball_weight entries. The nested
 * Data class writes and reads its fields in one fixed order: msgid first, then a ushort count and
 * each entry. The outer class adapts Data to IProtocol, decoding incoming bytes into a new Data
 * and handing it to registered listeners through Process.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class eat_more_balls_s2c:IProtocol{
	public eat_more_balls_s2c(){
	}
	public static readonly ushort MSGID = 2354;
	public class Data :IMarshal{
		public ushort msgid;
		public List<eatball_weight> balls;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 2354;
			balls = new List<eatball_weight>();
		}
		public Data(List<eatball_weight> balls){
			msgid = 2354;
			this.balls = balls;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			// The count is cast to ushort, so the list must stay at or below 65535 entries for the
			// reader's count to match what follows.
			os.Marshal((ushort)balls.Count);
			foreach( eatball_weight item in balls ){
				os.Marshal( item );
			}
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Reads the count once and builds one entry per pass. Entries are appended, so the
			// list must start empty, as the default constructor leaves it.
			for (int i2 = os.Unmarshal_ushort(); i2 > 0; i2--) {
				eatball_weight item = new eatball_weight();
				item.Unmarshal ( os );
				balls.Add( item );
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
			sb.Append('[');
			foreach (eatball_weight item in balls) {
				sb.Append( item ).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	}

	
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
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_more_balls_s2c no handle ");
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
