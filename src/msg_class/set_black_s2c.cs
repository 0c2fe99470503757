/*
 * Carries message 719, a reply with a single uint result after the message id and no auth block.
 * Incoming bytes go through Unmarshal(byte[]) into a fresh Data, which reads msgid and then
 * result. Process then delivers the Data to the listeners, or logs an error if there are none.
 * Data.Marshal writes the same two fields in the same order.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  set_black_s2c : IProtocol {
		public static readonly ushort MSGID = 719;//=0x2cf
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:set_black_s2c no handle ");}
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
			/// <summary>
			/// A default Data leaves this at 0. Unmarshal sets it to the value read from the
			/// stream.
			/// </summary>
			public uint result;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 719;
			result = 0;
		}
		public Data(uint _result_){
			msgid = 719;
			result = _result_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(result);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Must stay a uint read, to match the uint that Marshal writes at the same position.
			result = os.Unmarshal_uint();
			return os;
		}
		public byte[] ToBytes() {
			// Clear and Init run first so that each ToBytes call writes through the same _os_ from
			// its start.
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}
		public override string ToString (){
			StringBuilder strBuilder = new StringBuilder ();
			strBuilder.Append ('(');
			strBuilder.Append (msgid).Append (',');
			// With result 3, the output is "(719,3,)".
			strBuilder.Append (result).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
