/*
 * Builds and parses message 654, a request carrying an authentication record plus startid, listnum
 * and updatestate values. Data's constructors set the message id and fetch auth for it, and
 * Marshal appends the five parts in order; the outer Marshal or Data.ToBytes returns the bytes. On
 * the reverse path, Unmarshal decodes into a fresh Data and Process passes it to listeners added
 * with AddReciveListener.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<summary>粉丝列表获取协议</summary>
///<remarks>msgid:654</remarks>
public class fans_list_c2s : IProtocol
{
	public static readonly ushort MSGID = 654;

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fans_list_c2s no handle "); 
        }
    }
	
	/// <summary>
	/// Shared across Unmarshal calls on this protocol object; each time, Replace loads the incoming
	/// bytes and Init readies the stream for reading.
	/// </summary>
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
		public uint startid;
		public uint listnum;
		public ushort updatestate;

		private OctetsStream _os_ = new OctetsStream();

		public Data() 
		{
					msgid = 654;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
		startid = 0;
		listnum = 0;
		updatestate = 0;
		}

		/// <summary>
		/// startid and listnum are 32-bit and updatestate is 16-bit. fans_list_s2c carries startid
		/// and listnum fields of the same types after its list.
		/// </summary>
		public Data(uint startid, uint listnum, ushort updatestate) 
		{
					msgid = 654;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.startid = startid;
			this.listnum = listnum;
			this.updatestate = updatestate;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(startid);
			os.Marshal(listnum);
			os.Marshal(updatestate);
			return os;
		}

		/// <summary>
		/// auth is decoded in place into the object the constructor fetched, so decoding a 654
		/// message also calls the network manager.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			startid = os.Unmarshal_uint();
			listnum = os.Unmarshal_uint();
			updatestate = os.Unmarshal_ushort();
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
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append(auth).Append(',');
			__sb__.Append(startid).Append(',');
			__sb__.Append(listnum).Append(',');
			__sb__.Append(updatestate).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
