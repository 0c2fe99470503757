/*
 * Builds the client request with id 419, written as msgid, then an http_auth block, then a slot
 * number. Data's constructors fetch auth from NetworkManager for this id, so NetworkManager must
 * be available before a Data is created. The IProtocol wrapper encodes Data into a fresh stream
 * per call and routes any decoded Data to listeners.
 */
using System;
using System.Text;
using LuaFramework;
using msg_class;

namespace msg_class
{
///
/// 打开金蛋
///
	public class gold_open_c2s : IProtocol
	{
		public class Data:IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ushort slot;
			private OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				msgid = 419;
				// The auth is looked up by message id, so msgid must be assigned before this call.
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				slot = 0;
			}
			public Data(ushort slot)
			{
				msgid = 419;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.slot = slot;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)auth);
				os.Marshal(slot);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid=os.Unmarshal_ushort();
				// Unmarshal decodes into the auth object set by the constructor rather than
				// creating a new one, so that object must already exist.
				auth.Unmarshal(os);
				slot=os.Unmarshal_ushort();
				return os;
			}
			
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				this.Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder strbld = new StringBuilder();
				strbld.Append('(');
				strbld.Append(msgid).Append(',');
				strbld.Append((Object)auth).Append(',');
				strbld.Append(slot).Append(',');
				strbld.Append(')');
				return strbld.ToString();
			}
		}

		public static readonly ushort MSGID = 419;
		
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream();
		
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:gold_open_c2s no handle ");
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((gold_open_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			gold_open_c2s.Data data = new gold_open_c2s.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	};
}
