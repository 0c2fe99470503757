using System.Text;

//msg_class.reply_message_c2s
//c2s

namespace msg_class {
	using Debugger = UnityEngine.Debug;
	public class reply_message_c2s : IProtocol
	{
		public static readonly ushort MSGID = 712;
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
				Debugger.LogError("!!!!!!!! error: s2c  msgname:reply_message_c2s no handle ");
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
			public ulong playerid;
			public string replayname;
			public string replaywords;
			public ushort replayprivate;
			public ulong replayplayerid;
			
			public string words;
			public ushort isprivate;
			public string replaydataid;
			
			private OctetsStream _os_ = new OctetsStream();	
			
			public Data() {
				msgid = MSGID;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				playerid = 0;
				replayname = string.Empty;
				replaywords = string.Empty;
				replayprivate = 0;
				replayplayerid = 0;
				words = string.Empty;
				isprivate = 0;
				replaydataid = string.Empty;
				
			}

			public Data(ulong playerid, string replayname, string replaywords, ushort replayprivate, ulong replayplayerid, string words, ushort isprivate, string replaydataid) {	
				this.msgid = MSGID;
				this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.playerid = playerid;
				this.replayname = replayname;
				this.replaywords = replaywords;
				this.replayprivate = replayprivate;
				this.replayplayerid = replayplayerid;
				this.words = words;
				this.isprivate = isprivate;
				this.replaydataid = replaydataid;
			}
			
			public OctetsStream Marshal(OctetsStream os) {			
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(playerid);
				os.Marshal(replayname);
				os.Marshal(replaywords);
				os.Marshal(replayprivate);
				os.Marshal(replayplayerid);
				os.Marshal(words);
				os.Marshal(isprivate);
				os.Marshal(replaydataid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();				
				auth.Unmarshal(os);
				playerid = os.Unmarshal_ulong();
				replayname = os.Unmarshal_string();
				replaywords = os.Unmarshal_string();
				replayprivate = os.Unmarshal_ushort();
				replayplayerid = os.Unmarshal_ulong();
				words = os.Unmarshal_string();
				isprivate = os.Unmarshal_ushort();
				replaydataid = os.Unmarshal_string();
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
				sb.Append(playerid).Append(',');
				sb.Append(replayname).Append(',');
				sb.Append(replaywords).Append(',');
				sb.Append(replayprivate).Append(',');
				sb.Append(replayplayerid).Append(',');
				sb.Append(words).Append(',');
				sb.Append(isprivate).Append(',');
				sb.Append(replaydataid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
