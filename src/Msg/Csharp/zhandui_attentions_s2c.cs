using UnityEngine;
using System;
using System.Text; 
using System.Collections.Generic;
using msg_message;
using msg_zhandui;

namespace msg_class
{
	public class zhandui_attentions_s2c : IProtocol
	{
		public static readonly ushort MSGID = 926;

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
				Debug.LogError ("!!!!!!!! error: s2c  msgname:zhandui_attentions_s2c no handle ");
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
			public List<zhandui> list;
			private OctetsStream _os_ = new OctetsStream();
			
			public Data()
			{
				msgid = 926;
				list = new List<zhandui>();
			}

			public Data( List<zhandui> list )
			{
				msgid = 926;
				this.list = list;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((ushort)(list.Count));
				foreach( zhandui _v1_ in list ) {
					os.Marshal(_v1_); 
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				int _sz1_ = os.Unmarshal_ushort(); 
				for( ; _sz1_ > 0; _sz1_-- ) {
					zhandui _only_zhandui_ = new zhandui();
					_only_zhandui_.Unmarshal (os);
					list.Add(_only_zhandui_); 
				}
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
				sb.Append('[');
				foreach( zhandui _v_ in list ) {
					sb.Append(_v_).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
			
		}
		
	}	
	
}
