using UnityEngine;
using System;
using System.Text; 
using LuaFramework;
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class zhandui_attention_c2s : IProtocol
	{
		public static readonly ushort MSGID = 921;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		private event ProtocolDelegate onReciveEvent;
		
		public void AddReciveListener(ProtocolDelegate p){
			this.onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p){
			this.onReciveEvent -= p;
		}

		public void Process(object data){
			if (onReciveEvent != null) {
				onReciveEvent( data);
			} else {
				Debug.LogError ("!!!!!!!! error: s2c  msgname:zhandui_attention_c2s no handle ");
			}  
		}		

		private OctetsStream ummarshalOct = new OctetsStream();
		
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong zhanduiid;
			private OctetsStream _os_ = new OctetsStream();
			
			public Data()
			{
				msgid = 921;
				auth = NetworkManager.Instance().GetHttpAuth( msgid );
				zhanduiid = 0;
			}

			public Data( ulong zhanduiid )
			{
				msgid = 921;
				auth = NetworkManager.Instance().GetHttpAuth( msgid );
				this.zhanduiid = zhanduiid;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(zhanduiid);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal( os);
				zhanduiid = os.Unmarshal_ulong();
				return os;
			}

			public byte[] ToBytes()
			{
				_os_.Clear ();
				_os_.Init ();
				this.Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('('); 
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(zhanduiid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
			
		}
		
	}	
	
}
