using System.Text;

//msg_class.reset_passwd_c2s
//c2s

namespace msg_class {
	using Debugger = UnityEngine.Debug;
	public class reset_passwd_c2s : IProtocol
	{
		public static readonly ushort MSGID = 236;
		private OctetsStream ummarshalOct = new OctetsStream();

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId() {
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p){
			onReciveEvent -= p;
		}

		public void Process(object data) {
			if(onReciveEvent != null) {
				onReciveEvent(data);
			} else {
				Debugger.LogError("!!!!!!!! error: s2c  msgname:reset_passwd_c2s no handle ");
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();

			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data dst = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			dst.Unmarshal(ummarshalOct);
			return dst;
		}

	    public class Data : IMarshal {
			
			public ushort msgid;
			public http_auth auth;
			public string phone;
			public string smscode;
			public string passwd;
			
			private OctetsStream _os_ = new OctetsStream();	
			public Data() {
				msgid = MSGID;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				phone = string.Empty;
				smscode = string.Empty;
				passwd = string.Empty;
				
			}

			public Data(string phone, string smscode, string passwd) {	
				this.msgid = MSGID;
				this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.phone = phone;
				this.smscode = smscode;
				this.passwd = passwd;
			}
			
			public OctetsStream Marshal(OctetsStream os) {			
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(phone);
				os.Marshal(smscode);
				os.Marshal(passwd);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);
				phone = os.Unmarshal_string();
				smscode = os.Unmarshal_string();
				passwd = os.Unmarshal_string();
				return os;
			}
			
			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(phone).Append(',');
				sb.Append(smscode).Append(',');
				sb.Append(passwd).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
