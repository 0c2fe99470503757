/*
 * Builds message 799, which carries an auth value and a gamename string. Both constructors fetch
 * the auth from the network manager by message id. Marshal writes msgid, auth and gamename in that
 * order, the same order Unmarshal reads them back. Process dispatches a Data to subscribed
 * handlers, or logs an error when there are none.
 */
using UnityEngine;

namespace msg_class
{
	/*
		请求直接上场
	*/
	public class watch_become_gamer_c2s:IProtocol 
	{
		public watch_become_gamer_c2s()
		{
		}


		public static readonly ushort MSGID = 799;
		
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
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","watch_become_gamer_c2s"));					
		}
		public byte[] Marshal(object data)
		{
			// A new stream is made for each call, while Unmarshal reuses one that the protocol
			// keeps.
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
			public string gamename;
			
			public Data()
			{
				msgid = 799;
				// msgid is assigned before the lookup because the auth is fetched by that id;
				// gamename starts empty rather than null.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				gamename = string.Empty;
			}
			
			public Data(string gamename)
			{
				msgid = 799;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.gamename = gamename;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (gamename);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Fills in place the auth object already held from the constructor, instead of
				// replacing it.
				auth.Unmarshal (os);
				gamename = os.Unmarshal_string();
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
				ret.Append(auth).Append(',');
				ret.Append(gamename).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
