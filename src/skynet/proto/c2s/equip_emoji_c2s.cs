/*
 * Defines client-to-server message 481, which carries an http_auth, an emoji ID and a flag. Both
 * Data constructors fetch the auth from NetworkManager for this message ID, and Marshal writes
 * msgid, auth, emojiid and flag in that order, which Unmarshal mirrors. The outer class satisfies
 * IProtocol by casting a Data for sending, decoding bytes into a new Data, and passing decoded
 * data to subscribed listeners.
 */
using System.Text;

namespace msg_class {
public class equip_emoji_c2s:IProtocol{
	public equip_emoji_c2s(){
	}
	public static readonly ushort MSGID = 481;
	public class Data :IMarshal{
		public ushort msgid;
		public http_auth auth;
		public int emojiid;
		public short flag;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 481;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			emojiid = 0;
			flag = 0;
		}
		public Data(int emojiid, short flag){
			msgid = 481;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.emojiid = emojiid;
			this.flag = flag;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal( auth );
			// emojiid is an int and flag a short, so the reader must use Unmarshal_int and
			// Unmarshal_short to stay aligned.
			os.Marshal(emojiid);
			os.Marshal(flag);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal ( os );
			emojiid = os.Unmarshal_int();
			flag = os.Unmarshal_short();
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
			sb.Append(emojiid).Append(',');
			sb.Append(flag).Append(',');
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
    /// <summary>
    /// Invokes the listeners when any are subscribed; otherwise it logs the message as unhandled.
    /// </summary>
    public void Process(object data) {

        if (onReciveEvent != null) {
            onReciveEvent(data);
        }else{
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:equip_emoji_c2s no handle ");
        }
    }
    /// <summary>
    /// The argument must be this class's Data; any other type fails the cast.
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
