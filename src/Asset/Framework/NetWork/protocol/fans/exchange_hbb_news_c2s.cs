/*
 * Serializes message 676, a request holding an authentication record and a newsid value. Callers
 * construct Data, pass it to Marshal or call ToBytes, and get the encoded bytes. Unmarshal and
 * Process cover the reverse path, handing decoded objects to listeners subscribed through
 * AddReciveListener.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<remarks>msgid:676</remarks>
public class exchange_hbb_news_c2s : IProtocol
{
	public static readonly ushort MSGID = 676;

	private event ProtocolDelegate onReciveEvent;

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
        {
            onReciveEvent(data);
        }
        else
        {
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:exchange_hbb_news_c2s no handle "); 
        }
    }
	
	OctetsStream ummarshalOct = new OctetsStream();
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

	public class Data:IMarshal
	{
				public ushort msgid;
		public http_auth auth;
		public uint newsid;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 676;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
		newsid = 0;
		}

		/// <summary>
		/// Both constructors fetch auth from the network manager for message 676, so building a
		/// Data always calls into that manager.
		/// </summary>
		public Data(uint newsid) 
		{
					msgid = 676;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.newsid = newsid;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(newsid);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			newsid = os.Unmarshal_uint();
			return os;
		}

		/// <summary>
		/// Clears and reinitialises the cached stream first, so bytes from an earlier call are not
		/// carried into this one. The result holds msgid, auth, then newsid.
		/// </summary>
		public byte[] ToBytes() 
		{
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append(auth).Append(',');
			__sb__.Append(newsid).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
