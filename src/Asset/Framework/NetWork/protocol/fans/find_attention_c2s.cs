/*
 * Encodes and decodes message 656, a search request holding an authentication record and a name
 * string. Callers build Data with the name, which also sets msgid and fetches auth for 656 from
 * the network manager, then pass it to Marshal or call ToBytes. Incoming bytes go through
 * Unmarshal into a new Data and on to listeners via Process.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<summary>搜索关注c2s</summary>
///<remarks>msgid:656</remarks>
public class find_attention_c2s : IProtocol
{
	public static readonly ushort MSGID = 656;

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:find_attention_c2s no handle "); 
        }
    }
	
	OctetsStream ummarshalOct = new OctetsStream();
	public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    /// <summary>
    /// Reads the id, auth and name in order from the stream shared by all calls on this instance,
    /// after Replace and Init reset it.
    /// </summary>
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
		public string name;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 656;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
		name = string.Empty;
		}

		public Data(string name) 
		{
					msgid = 656;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.name = name;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(name);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			name = os.Unmarshal_string();
			return os;
		}

		public byte[] ToBytes() 
		{
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Prints each field followed by a comma, using the auth object's own ToString; for the
		/// name abc this gives (656,&lt;auth&gt;,abc,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append(auth).Append(',');
			__sb__.Append(name).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
