/*
 * Encodes and decodes message 213, a request that carries an auth block and a ushort icon id. A
 * Data gets its auth from the network manager using msgid 213. Marshal writes msgid, auth and
 * iconid in that order. Unmarshal(byte[]) reads the same fields into a fresh Data through the
 * shared ummarshalOct stream before Process forwards the Data.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  set_icon_c2s : IProtocol {
		public static readonly ushort MSGID = 213;//=0xd5
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// If no listener is registered, the data is logged as an error and dropped.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:set_icon_c2s no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		/// <summary>
		/// Writes through a new OctetsStream on each call, unlike ToBytes, which reuses the Data's
		/// own _os_.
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
			public ushort iconid;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 213;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			// 0 is the default until the other constructor or Unmarshal sets a value.
			iconid = 0;
		}
		public Data(ushort _iconid_){
			msgid = 213;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			iconid = _iconid_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(iconid);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// The icon id is read last, after the auth block, as a ushort, matching Marshal.
			iconid = os.Unmarshal_ushort();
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
			// With iconid 7, the output is "(213,", then the auth text, then ",7,)".
			strBuilder.Append (iconid).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
