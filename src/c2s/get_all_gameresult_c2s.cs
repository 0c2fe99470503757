/*
 * Encodes and decodes message 221, whose body is a message id, an auth block and a game id string.
 * Marshal and Data.ToBytes write those three fields in order, and Unmarshal reads them back into a
 * new Data using one shared stream per protocol instance. Process passes decoded data to the
 * registered listeners, or logs an error when no listener is attached.
 */
using System;
using System.Linq;
using System.Text;

namespace msg_class{
public class get_all_gameresult_c2s : IProtocol{
	public static readonly ushort MSGID = 221;
	private event ProtocolDelegate onReciveEvent;
	public static ushort GetMsgId() {
		return MSGID;
	}
    public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent += p;
    }

    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent -= p;
    }
	/// <summary>
	/// Nothing is queued when no listener exists; the data is discarded after the log.
	/// </summary>
	public void Process(object data){
		if (null != onReciveEvent) {
			onReciveEvent(data);			
		}
		else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:"+ "get_all_gameresult_c2s"+" no handle ");
		}
	}
	public byte[] Marshal(object data){
		OctetsStream os = new OctetsStream();
		Data d = (Data)data;
		d.Marshal(os);
		return os.GetBytes();
    }
	/// <summary>
	/// A new Data is filled on every call, so previous results are never reused.
	/// </summary>
	public object Unmarshal(byte[] stream){
		Data d = new Data();
		ummarshalOct.Replace(stream);
        ummarshalOct.Init();
		d.Unmarshal(ummarshalOct);
		return d;
	}
    private OctetsStream ummarshalOct = new OctetsStream();
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public string gameid;    
		/// <summary>
		/// The auth block is obtained here using MSGID, which Marshal later writes after msgid.
		/// </summary>
		public Data(){
			this.msgid = MSGID;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
			gameid = string.Empty;
		}
		public Data(string gameid){
			this.msgid = MSGID;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
			this.gameid = gameid;
		}

		/// <summary>
		/// Order is msgid, auth, gameid, and it must stay in step with Unmarshal below.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal( msgid );
			os.Marshal( (IMarshal) auth );
			os.Marshal( gameid );
			return os;
		}
		/// <summary>
		/// auth is filled in place, and the msgid taken from the stream is kept as is.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal( os );
			gameid = os.Unmarshal_string();
			return os;
		}

        private OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// The stream is reset before marshalling so that each call yields only this object's
        /// bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// A comma follows every field, for example "(221,A,g1,)", where A is auth's ToString.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(this.msgid).Append(",");
            sb.Append(this.auth).Append(",");
            sb.Append(this.gameid).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}}
