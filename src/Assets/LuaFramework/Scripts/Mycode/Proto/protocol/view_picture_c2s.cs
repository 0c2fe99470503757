/*
 * Builds message 785, which carries an auth value and a role id. Each Data constructor fetches the
 * auth from the network manager using the message id, and Marshal writes msgid, auth and
 * viewroleid in that order. Unmarshal and Process follow the same pattern as the other protocols
 * here, with received bytes loaded into a stream the protocol keeps.
 */
using UnityEngine;

namespace msg_class
{
	/*
		查看指定角色截图 C->M
	*/
	public class view_picture_c2s:IProtocol 
	{
		public view_picture_c2s()
		{
		}


		public static readonly ushort MSGID = 785;
		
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
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","view_picture_c2s"));					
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
			public http_auth auth;
			public ulong viewroleid;
			
			public Data()
			{
				msgid = 785;
				// The auth is looked up by msgid, so msgid must be set on the line before.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				viewroleid = 0;
			}
			
			public Data(ulong viewroleid)
			{
				msgid = 785;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.viewroleid = viewroleid;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (viewroleid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the auth object the constructor obtained rather than creating a new
				// one; the field order here must match Marshal exactly.
				auth.Unmarshal (os);
				viewroleid = os.Unmarshal_ulong();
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
				ret.Append(viewroleid).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
