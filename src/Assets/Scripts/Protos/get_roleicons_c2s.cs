/*
 * Defines message 423: a request carrying an auth block and a list of ulong role ids. The Data
 * constructors attach the auth for id 423 from NetworkManager. The list constructor keeps the
 * caller's list reference as is. On the wire the list is a ushort count followed by one ulong per
 * id, after the id and auth.
 */
namespace msg_class
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using LuaFramework;


public class get_roleicons_c2s : IProtocol 
{
	public static readonly ushort MSGID = 423;
	private OctetsStream ummarshalOct = new OctetsStream();

	private event ProtocolDelegate onReciveEvent;

	public get_roleicons_c2s()
	{
	}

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:get_roleicons_c2s no handle ");
	}

	public byte[] Marshal(object data)
	{
		OctetsStream _os_ = new OctetsStream();
		((Data)data).Marshal(_os_);
		return _os_.GetBytes();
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
		public  http_auth auth;
		public List<ulong> roleids;
		private OctetsStream _os_ = new OctetsStream();
		 
		public Data()
		{
		    msgid = 423;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			roleids = new List<ulong>();
		}
	
		public Data(List<ulong> roleids)
		{
			this.msgid = 423;
			this.auth = NetworkManager.Instance().GetHttpAuth(msgid);
			// Stores the caller's list reference, so changes the caller makes before marshalling
			// show up in the output.
			this.roleids = roleids;
		}
		
		public OctetsStream Marshal(OctetsStream _os_)
		{
			_os_.Marshal(msgid);
			_os_.Marshal(auth);
			// The count is sent as a 16-bit value, so the wire format can describe at most 65535
			// ids. For example, three ids produce the value 3 followed by three ulongs.
			_os_.Marshal((ushort)this.roleids.Count);
			foreach (var _v_ in this.roleids)
			 _os_.Marshal(_v_);
			return _os_;
		}

		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			msgid = _os_.Unmarshal_ushort();
			this.auth.Unmarshal(_os_);
			// Reads the ushort count and then appends that many ulongs. A count of 0 reads nothing
			// more and leaves roleids empty.
			for (int _c_ = _os_.Unmarshal_ushort(); _c_ > 0; --_c_)
			{ ulong _v_;_v_ = _os_.Unmarshal_ulong(); this.roleids.Add(_v_); }
			return _os_;
		}


		public byte[] ToBytes()
		{
			// The private stream is reset before each use, so output does not carry over between
			// calls.
			_os_.Clear();
		    _os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(auth).Append(",");
			// Prints the ids inside square brackets, each followed by a comma.
			_sb_.Append("[");
			foreach (var _v_ in this.roleids)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}

}
