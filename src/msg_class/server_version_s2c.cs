/*
 * Carries message 103, a reply holding one string, sversion, after the message id, with no auth
 * block. Unmarshal(byte[]) refills the shared stream, builds an empty Data and reads the msgid and
 * then the string into it. Process then hands that Data to the listeners. Data.Marshal writes the
 * same two fields in the same order, for sending or for ToBytes.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  server_version_s2c : IProtocol {
		public static readonly ushort MSGID = 103;//=0x67
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// If no listener is attached, the reply is logged as an error and lost.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:server_version_s2c no handle ");}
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
			public string sversion;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 103;
			// The default is an empty string, so a Data that nothing has set up still holds a
			// non-null string.
			sversion = string.Empty;
		}
		public Data(string _sversion_){
			msgid = 103;
			sversion = _sversion_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(sversion);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Replaces the default empty string with the string read from the stream.
			sversion = os.Unmarshal_string();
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
			// With sversion "abc", the output is "(103,abc,)".
			strBuilder.Append (sversion).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
