/*
 * Decodes message 800, a reply whose only field after the message id is a ushort result code.
 * Unmarshal reads msgid then result, matching the order Marshal writes them, and Process hands the
 * Data to subscribed handlers.
 */
using UnityEngine;

namespace msg_class
{
	/*
		通知直接上场成功c
	*/
	public class watch_become_gamer_s2c:IProtocol 
	{
		public watch_become_gamer_s2c()
		{
		}


		public static readonly ushort MSGID = 800;
		
		OctetsStream ummarshalOct = new OctetsStream();
		private event ProtocolDelegate onReciveEvent;
		
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent -= p;
		}
		
		public void Process(object data)
		{
			// With no subscribed handler the reply is logged and dropped, so a handler must be
			// added before the message arrives to see it.
			if(onReciveEvent != null)
			{
				this.onReciveEvent(data);
			}
			else
				Debug.LogError(
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","watch_become_gamer_s2c"));					
		}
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
			public ushort result;	/* 0:成功 1:游戏已经开始 */
			
			public Data()
			{
				msgid = 800;
				// A fresh Data holds this default 0 until Unmarshal overwrites it with the
				// received code.
				result = 0;
			}
			
			public Data(ushort result)
			{
				msgid = 800;
				this.result = result;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (result);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				result = os.Unmarshal_ushort();
				return os;
			}

			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
		
			public override string ToString()
			{
				var ret = new System.Text.StringBuilder();
				ret.Append('(');
				ret.Append(msgid).Append(',');
				// Result 1 prints as "(800,1,)".
				ret.Append(result).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
