/*
 * Encodes and decodes message 801, a request that carries an auth block, a ushort keyid and a
 * ushort value. Both constructors set the msgid to 801 and fetch the auth for it. Marshal then
 * writes msgid, auth, keyid and value in that order. Unmarshal(byte[]) reads the same sequence
 * into a fresh Data, and Process passes the Data to the listeners.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  set_config_c2s : IProtocol {
		public static readonly ushort MSGID = 801;//=0x321
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// Without listeners, the message is logged as an error and goes nowhere.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:set_config_c2s no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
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
			public ushort keyid;
			public ushort value;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 801;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			keyid = 0;
			value = 0;
		}
		/// <summary>
		/// The parameters come in the same order as the fields on the wire: keyid, then value.
		/// </summary>
		public Data(ushort _keyid_, ushort _value_){
			msgid = 801;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			keyid = _keyid_;
			value = _value_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			// keyid and value are both ushorts. Swapping these two lines would still marshal
			// without error, but the reader would take each one as the other.
			os.Marshal(keyid);
			os.Marshal(value);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// Reads keyid and then value, mirroring the write order in Marshal.
			keyid = os.Unmarshal_ushort();
			value = os.Unmarshal_ushort();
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
			// With keyid 3 and value 1, the output is "(801,", then the auth text, then ",3,1,)".
			strBuilder.Append (keyid).Append (',');
			strBuilder.Append (value).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
