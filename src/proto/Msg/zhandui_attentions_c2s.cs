using UnityEngine;
using System;
using System.Text; 
using LuaFramework;
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class zhandui_attentions_c2s : IProtocol
	{
		public static readonly ushort MSGID = 925;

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
				Debug.LogError ("!!!!!!!! error: s2c  msgname:zhandui_attentions_c2s no handle ");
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
			private OctetsStream _os_ = new OctetsStream();
			
			public Data()
			{
				msgid = 925;
				auth = NetworkManager.Instance().GetHttpAuth( msgid );
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal( os);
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
				sb.Append(')');
				return sb.ToString();
			}
			
		}
		
	}	
	
}
