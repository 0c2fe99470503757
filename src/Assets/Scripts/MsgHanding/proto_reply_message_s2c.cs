using System.Text;

//msg_class.reply_message_s2c
//s2c

namespace msg_class {
	using Debugger = UnityEngine.Debug;
	public class reply_message_s2c : IProtocol
	{
		public static readonly ushort MSGID = 713;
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
				Debugger.LogError("!!!!!!!! error: s2c  msgname:reply_message_s2c no handle ");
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
			public uint result;
			public msgdata data;
			public ulong playerid;
			
			private OctetsStream _os_ = new OctetsStream();	
			
			public Data() {
				msgid = MSGID;
				this.result = 0;
				data = new msgdata();
				playerid = 0;
				
			}

			public Data(uint result, msgdata data, ulong playerid) {	
				this.msgid = MSGID;
				this.result = result;
				this.data = data;
				this.playerid = playerid;
			}
			
			public OctetsStream Marshal(OctetsStream os) {			
				os.Marshal(msgid);
				os.Marshal(result);
				os.Marshal(data);
				os.Marshal(playerid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				this.result = os.Unmarshal_uint();
				data.Unmarshal(os);
				playerid = os.Unmarshal_ulong();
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
				sb.Append(result).Append(',');
				sb.Append(data).Append(',');
				sb.Append(playerid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
