/*
 * Decodes message 2374, which carries two strings after the message id: wordsrolename and then
 * words. Marshal and Unmarshal handle them in that fixed order. Because both fields are strings,
 * swapping them in only one method would not break parsing but would silently exchange the two
 * values. Process hands the decoded Data to each subscribed handler.
 */
using UnityEngine;

namespace msg_class
{
	/*
		游戏内聊天_广播m->c
	*/
	public class watch_chat_s2c:IProtocol 
	{
		public watch_chat_s2c()
		{
		}


		public static readonly ushort MSGID = 2374;
		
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
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","watch_chat_s2c"));					
		}
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}		
		
		public object Unmarshal(byte[] stream)
		{	 
			// Each call creates a new Data, while the stream the bytes are loaded into belongs to
			// the protocol and is reused.
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal
		{		
			public ushort msgid;
			public string wordsrolename;
			public string words;
			
			public Data()
			{
				msgid = 2374;
				// Both strings default to empty rather than null.
				wordsrolename = string.Empty;
				words = string.Empty;
			}
			
			public Data(string wordsrolename, string words)
			{
				msgid = 2374;
				this.wordsrolename = wordsrolename;
				this.words = words;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (wordsrolename);
				os.Marshal (words);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				wordsrolename = os.Unmarshal_string();
				words = os.Unmarshal_string();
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
				// Name "a" and words "hi" print as "(2374,a,hi,)".
				ret.Append(wordsrolename).Append(',');
				ret.Append(words).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
