/*
 * Carries message 802, a reply made of four ushorts: msgid, keyid, value and result. It has no
 * auth block. Unmarshal(byte[]) refills the shared stream and reads the four fields into a new
 * Data in that order, and Process passes the Data on to the listeners. Data.Marshal and ToBytes
 * write the same four fields in the same order.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  set_config_s2c : IProtocol {
		public static readonly ushort MSGID = 802;//=0x322
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// If there are no listeners, the reply is only logged as an error.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:set_config_s2c no handle ");}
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
			public ushort keyid;
			public ushort value;
			/// <summary>
			/// Read after keyid and value, so it comes fourth on the wire.
			/// </summary>
			public ushort result;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 802;
			keyid = 0;
			value = 0;
			result = 0;
		}
		/// <summary>
		/// The parameter order keyid, value, result matches the wire order.
		/// </summary>
		public Data(ushort _keyid_, ushort _value_, ushort _result_){
			msgid = 802;
			keyid = _keyid_;
			value = _value_;
			result = _result_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(keyid);
			os.Marshal(value);
			os.Marshal(result);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			// All four reads are ushort and in a fixed order. Adding or reordering a field here
			// also requires the same change in Marshal.
			msgid = os.Unmarshal_ushort();
			keyid = os.Unmarshal_ushort();
			value = os.Unmarshal_ushort();
			result = os.Unmarshal_ushort();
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
			// With keyid 3, value 1 and result 0, the output is "(802,3,1,0,)".
			strBuilder.Append (keyid).Append (',');
			strBuilder.Append (value).Append (',');
			strBuilder.Append (result).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
