using UnityEngine;
using System;
using System.Text; 
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class zhandui_applyadd_s2c : IProtocol
	{
		public static readonly ushort MSGID = 930;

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
				Debug.LogError ("!!!!!!!! error: s2c  msgname:zhandui_applyadd_s2c no handle ");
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
			public ushort result;
			public ulong zhanduiid;
			public ushort applyresult;
			private OctetsStream _os_ = new OctetsStream();
			
			public Data()
			{
				msgid = 930;
				result = 0;
				zhanduiid = 0;
				applyresult = 0;
			}

			public Data( ushort result,ulong zhanduiid,ushort applyresult )
			{
				msgid = 930;
				this.result = result;
				this.zhanduiid = zhanduiid;
				this.applyresult = applyresult;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(result);
				os.Marshal(zhanduiid);
				os.Marshal(applyresult);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				result = os.Unmarshal_ushort();
				zhanduiid = os.Unmarshal_ulong();
				applyresult = os.Unmarshal_ushort();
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
				sb.Append(result).Append(',');
				sb.Append(zhanduiid).Append(',');
				sb.Append(applyresult).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
			
		}
		
	}	
	
}
