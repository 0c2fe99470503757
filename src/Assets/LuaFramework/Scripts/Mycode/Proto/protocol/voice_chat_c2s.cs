/*
 * Builds message 2328, whose body is one string, voiceurl, written after the message id. Unlike
 * the requests here that carry auth, its Data has no auth field. Process, Marshal and Unmarshal
 * follow the shared pattern: cast to Data, encode with OctetsStream, and dispatch to subscribed
 * handlers.
 */
using UnityEngine;

namespace msg_class
{
	/*
		游戏内语音传ur
	*/
	public class voice_chat_c2s:IProtocol 
	{
		public voice_chat_c2s()
		{
		}


		public static readonly ushort MSGID = 2328;
		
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
			if(onReciveEvent != null)
			{
				this.onReciveEvent(data);
			}
			else
				Debug.LogError(
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","voice_chat_c2s"));					
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}		
		
		public object Unmarshal(byte[] stream)
		{	 
			// A fresh Data is made for every call, so each decoded message is a separate object
			// even though the stream is shared.
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal
		{		
			public ushort msgid;
			public string voiceurl;
			
			public Data()
			{
				msgid = 2328;
				// The parameterless constructor starts voiceurl as empty rather than null;
				// Unmarshal then replaces it with the string read from the stream.
				voiceurl = string.Empty;
			}
			
			public Data(string voiceurl)
			{
				msgid = 2328;
				this.voiceurl = voiceurl;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (voiceurl);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				voiceurl = os.Unmarshal_string();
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
				// A url "x" prints as "(2328,x,)".
				ret.Append(voiceurl).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
