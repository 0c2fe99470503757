/*
 * Builds message 565, which carries an auth value and a role id. The Data constructors obtain the
 * auth from the network manager using the message id. Marshal and Unmarshal handle msgid, auth and
 * roleid in the same fixed order, and the receiving side depends on that order. The protocol
 * object itself only casts, encodes and dispatches, and it keeps one reusable stream for decoding.
 */
using UnityEngine;

namespace msg_class
{
	/*
		查看指定角色的信息 c->M
	*/
	public class view_role_c2s:IProtocol 
	{
		public view_role_c2s()
		{
		}


		public static readonly ushort MSGID = 565;
		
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
					string.Format("!!!!!!!! error: s2c  msgname:{0} no handle ","view_role_c2s"));					
		}
		/// <summary>
		/// Passing anything other than a view_role_c2s.Data makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}		
		
		public object Unmarshal(byte[] stream)
		{	 
			Data data = new Data();
			// The same stream is reused on every call: Replace loads the new bytes and Init runs
			// before any field is read.
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal
		{		
			public ushort msgid;
			public http_auth auth;
			public ulong roleid;
			
			public Data()
			{
				msgid = 565;
				// msgid is assigned first because the auth lookup is keyed on it.
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				roleid = 0;
			}
			
			public Data(ulong roleid)
			{
				msgid = 565;
				auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.roleid = roleid;
			}

			OctetsStream _os_ = new OctetsStream();
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (roleid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal (os);
				roleid = os.Unmarshal_ulong();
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
				ret.Append(roleid).Append(',');
				ret.Append(')');
				return ret.ToString();
			}			
		}		
	}	
}
