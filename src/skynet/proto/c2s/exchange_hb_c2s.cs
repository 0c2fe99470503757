/*
 * Defines client-to-server message 681, which carries an http_auth and a ushort hbid. Data
 * requests the auth from NetworkManager on construction, serializes msgid, auth and hbid in that
 * order, and reads them back in the same order into the existing auth. The outer class implements
 * IProtocol around Data, and Process hands decoded objects to subscribed listeners or logs that
 * none exist.
 */
using System.Text;

namespace msg_class {
public class exchange_hb_c2s:IProtocol{
	public exchange_hb_c2s(){
	}
	public static readonly ushort MSGID = 681;
	public class Data :IMarshal{
		public ushort msgid;
		public http_auth auth;
		public ushort hbid;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 681;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			hbid = 0;
		}
		public Data(ushort hbid){
			msgid = 681;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.hbid = hbid;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal( auth );
			os.Marshal(hbid);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Reads into the auth created by the constructor, so the read position only reaches
			// hbid after auth has consumed its fields.
			auth.Unmarshal ( os );
			hbid = os.Unmarshal_ushort();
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
			sb.Append(hbid).Append(',');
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
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:exchange_hb_c2s no handle ");
        }
    }
    /// <summary>
    /// Uses a new stream per call, unlike ToBytes, which reuses the Data's own stream.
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
