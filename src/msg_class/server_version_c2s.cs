/*
 * Encodes and decodes message 102, whose body is only the message id and the auth block. Data has
 * just the parameterless constructor, and that constructor fetches the auth for msgid 102. So
 * building a Data to send and building one to decode both make that call. Marshal writes msgid
 * then auth, and Unmarshal reads them back in that order into the auth object the Data already
 * holds.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  server_version_c2s : IProtocol {
		public static readonly ushort MSGID = 102;//=0x66
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// Logs an error instead of raising one when no handler is attached.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:server_version_c2s no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		/// <summary>
		/// Returns a new Data on every call, but reads through the single ummarshalOct field, which
		/// is refilled first.
		/// </summary>
		public object Unmarshal(byte[] stream){
			Data remData = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			remData.Unmarshal(ummarshalOct);
			return remData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			public http_auth auth;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 102;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Fills the existing auth object from the stream; no new auth is created here.
			auth.Unmarshal(os);
			return os;
		}
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}
		public override string ToString (){
			StringBuilder strBuilder = new StringBuilder ();
			strBuilder.Append ('(');
			strBuilder.Append (msgid).Append (',');
			// The result is "(102,", then the auth text, then ",)".
			strBuilder.Append (auth).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
