/*
 * Defines server-to-client message 477, which carries one int, evolutiontid, after the msgid. Data
 * writes and reads the two fields in that order and prints them as "(477,id,)". The outer class
 * decodes incoming bytes into a new Data and forwards it to subscribed listeners, or logs an error
 * if none are subscribed.
 */
using System.Text;

namespace msg_class {
public class evolution_s2c:IProtocol{
	public evolution_s2c(){
	}
	public static readonly ushort MSGID = 477;
	public class Data :IMarshal{
		public ushort msgid;
		public int evolutiontid;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 477;
			evolutiontid = 0;
		}
		public Data(int evolutiontid){
			msgid = 477;
			this.evolutiontid = evolutiontid;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(evolutiontid);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Read as int to match Marshal, which writes the int field directly.
			evolutiontid = os.Unmarshal_int();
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
			sb.Append(evolutiontid).Append(',');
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
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:evolution_s2c no handle ");
        }
    }
    /// <summary>
    /// Casts the argument to Data, so passing any other type fails. The bytes come from a new
    /// stream each call.
    /// </summary>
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
