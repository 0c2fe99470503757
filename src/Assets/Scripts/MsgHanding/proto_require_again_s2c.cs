using System.Text;

//msg_class.require_again_s2c
//s2c

namespace msg_class {
	using Debugger = UnityEngine.Debug;
	public class require_again_s2c : IProtocol
	{
		public static readonly ushort MSGID = 107;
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
				Debugger.LogError("!!!!!!!! error: s2c  msgname:require_again_s2c no handle ");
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
			
			private OctetsStream _os_ = new OctetsStream();	
			public Data() {
				msgid = MSGID;
				
			}
			
			public OctetsStream Marshal(OctetsStream os) {			
				os.Marshal(msgid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();				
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
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
