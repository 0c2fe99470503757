using System.Text;

//msg_class.request_smscode_c2s
//c2s

namespace msg_class {
	using Debugger = UnityEngine.Debug;
	public class request_smscode_c2s : IProtocol
	{
		public static readonly ushort MSGID = 235;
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
				Debugger.LogError("!!!!!!!! error: s2c  msgname:request_smscode_c2s no handle ");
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
			public ushort type;
			
			private OctetsStream _os_ = new OctetsStream();	
			public Data() {
				msgid = MSGID;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				phone = string.Empty;
				type = 0;
				
			}

			public Data(string phone, ushort type) {	
				this.msgid = MSGID;
				this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.phone = phone;
				this.type = type;
			}
			
			public OctetsStream Marshal(OctetsStream os) {			
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(phone);
				os.Marshal(type);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);
				phone = os.Unmarshal_string();
				type = os.Unmarshal_ushort();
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
				sb.Append(type).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
