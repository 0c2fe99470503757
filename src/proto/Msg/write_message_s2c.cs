using UnityEngine;
using System;
using System.Text; 
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class write_message_s2c : IProtocol
	{
		public static readonly ushort MSGID = 723;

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
				Debug.LogError ("!!!!!!!! error: s2c  msgname:write_message_s2c no handle ");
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
			public ulong playerid;
			public msgdata data;
			private OctetsStream _os_ = new OctetsStream();
			
			public Data()
			{
				msgid = 723;
				playerid = 0;
				data = new msgdata();
			}

			public Data( ulong playerid,msgdata data )
			{
				msgid = 723;
				this.playerid = playerid;
				this.data = data;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(data);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				playerid = os.Unmarshal_ulong();
				data.Unmarshal(os);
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
				sb.Append(playerid).Append(',');
				sb.Append(data).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
			
		}
		
	}	
	
}
