/*
 * Defines client-to-server message 476, which carries an http_auth and an int evolution ID. Data
 * gets its auth from NetworkManager in either constructor, writes msgid, auth and evolutionsid,
 * and reads them back in the same order, filling the existing auth object. The outer class adapts
 * Data to IProtocol: Marshal casts and serializes, Unmarshal decodes into a fresh Data, and
 * Process forwards results to listeners.
 */
using System.Text;

namespace msg_class {
public class evolution_c2s:IProtocol{
	public evolution_c2s(){
	}
	public static readonly ushort MSGID = 476;
	public class Data :IMarshal{
		public ushort msgid;
		public http_auth auth;
		public int evolutionsid;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 476;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			evolutionsid = 0;
		}
		public Data(int evolutionsid){
			msgid = 476;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.evolutionsid = evolutionsid;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal( auth );
			// This is written after auth, so a reader gets to evolutionsid only after the auth has
			// consumed its share of the stream.
			os.Marshal(evolutionsid);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal ( os );
			evolutionsid = os.Unmarshal_int();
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
			sb.Append( auth ).Append(',');
			sb.Append(evolutionsid).Append(',');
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
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:evolution_c2s no handle ");
        }
    }
    public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		(( Data )data).Marshal(os);
		return os.GetBytes();
	}
    /// <summary>
    /// Loads the bytes into the shared ummarshalOct and decodes into a new Data, whose constructor
    /// also requests an auth.
    /// </summary>
    public object Unmarshal(byte[] stream) {
		Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
        return data;
	}
}
}
