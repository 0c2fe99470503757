/*
 * Encodes and decodes message 108, a request that carries an auth block and a uint notice id.
 * Data.Marshal and ToBytes write msgid, auth and noticeid in that order. Unmarshal(byte[]) reads
 * them back in the same order into a fresh Data, and Process then passes that Data to the
 * registered listeners.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  server_notice_c2s : IProtocol {
		public static readonly ushort MSGID = 108;//=0x6c
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// If nothing has subscribed, the message is logged as an error and discarded.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:server_notice_c2s no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		/// <summary>
		/// If the object passed in is not a Data, the cast throws InvalidCastException before
		/// anything is written. A new stream is used for each call.
		/// </summary>
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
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
			public uint noticeid;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 108;
			// msgid is assigned on the line above because it is the key passed here.
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			noticeid = 0;
		}
		public Data(uint _noticeid_){
			msgid = 108;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			noticeid = _noticeid_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(noticeid);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			noticeid = os.Unmarshal_uint();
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
			strBuilder.Append (auth).Append (',');
			// With noticeid 5, the output is "(108,", then the auth text, then ",5,)". Every field
			// is followed by a comma, including the last one.
			strBuilder.Append (noticeid).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
