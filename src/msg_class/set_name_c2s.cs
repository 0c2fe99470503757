/*
 * Encodes and decodes message 215, a request that carries an auth block, a string name and two
 * ushorts, age and sex. Both constructors set msgid 215 and fetch the auth for it. Marshal writes
 * msgid, auth, name, age and sex in that order, and Unmarshal reads them back in the same order.
 * Unmarshal(byte[]) decodes into a fresh Data, and Process hands that Data to the listeners.
 */
using System;
using System.Text;
 
namespace msg_class {
	public class  set_name_c2s : IProtocol {
		public static readonly ushort MSGID = 215;//=0xd7
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// When there are no subscribers, only an error is logged.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:set_name_c2s no handle ");}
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
			public string name;
			public ushort age;
			public ushort sex;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 215;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			// Starts as an empty string, so a default Data never holds a null name.
			name = string.Empty;
			age = 0;
			sex = 0;
		}
		/// <summary>
		/// The parameter order name, age, sex is the order in which Marshal writes the fields.
		/// </summary>
		public Data(string _name_, ushort _age_, ushort _sex_){
			msgid = 215;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			name = _name_;
			age = _age_;
			sex = _sex_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(name);
			os.Marshal(age);
			os.Marshal(sex);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// The string comes before the two ushorts, so it must be fully read before age is
			// read.
			name = os.Unmarshal_string();
			age = os.Unmarshal_ushort();
			sex = os.Unmarshal_ushort();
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
			strBuilder.Append (name).Append (',');
			strBuilder.Append (age).Append (',');
			// With name "abc", age 20 and sex 1, the output is "(215,", then the auth text, then
			// ",abc,20,1,)".
			strBuilder.Append (sex).Append (',');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
