/*
 * Defines message 711, which the client receives: the get_message_s2c handler turns raw bytes into
 * a nested Data record and passes it to the subscribed delegates. Unmarshal loads the bytes into a
 * stream held by the handler and reads them into a fresh Data. Process then hands that object to
 * the event, or logs an error if nothing is subscribed. Data writes and reads its fields in one
 * fixed order: id, the msgdata list, the like-id list, playerid, then msgnum. Both ends must keep
 * that order for the bytes to line up.
 */
namespace msg_class
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using LuaFramework;


public class get_message_s2c : IProtocol 
{
	public static readonly ushort MSGID = 711;
	/// <summary>
	/// Every Unmarshal call reuses this stream. Replace and Init load the new bytes and restart
	/// reading before each decode, so each call overwrites what the previous one left.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	private event ProtocolDelegate onReciveEvent;

	public get_message_s2c()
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:get_message_s2c no handle ");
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
		/// <summary>
		/// Both constructors set this to 711, and Unmarshal then overwrites it with the first
		/// ushort read from the stream.
		/// </summary>
		public ushort msgid;
		public List<msgdata> datas;
		public List<string> likes_dataid;
		public ulong playerid;
		public ulong msgnum;
		private OctetsStream _os_ = new OctetsStream();
		 
		public Data()
		{
		    msgid = 711;
			datas = new List<msgdata>();
			likes_dataid = new List<string>();
			playerid = (ulong)0;
			msgnum = (ulong)0;
		}
	
		public Data(List<msgdata> datas, List<string> likes_dataid, ulong playerid, ulong msgnum)
		{
			this.msgid = 711;
			this.datas = datas;
			this.likes_dataid = likes_dataid;
			this.playerid = playerid;
			this.msgnum = msgnum;
		}
		
		public OctetsStream Marshal(OctetsStream _os_)
		{
			_os_.Marshal(msgid);
			// The count goes out as a ushort before the list items. For example, two msgdata
			// entries are written as the value 2 followed by each entry marshalled in turn.
			_os_.Marshal((ushort)this.datas.Count);
			foreach (msgdata _v_ in this.datas)
				_os_.Marshal(_v_);
			_os_.Marshal((ushort)this.likes_dataid.Count);
			foreach (var _v_ in this.likes_dataid)
			 _os_.Marshal(_v_);
			_os_.Marshal(playerid);
			_os_.Marshal(msgnum);
			return _os_;
		}

		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			msgid = _os_.Unmarshal_ushort();
			// Reads the count first, then reads that many msgdata records and appends them to
			// datas. Unmarshal(byte[]) always starts from a new Data, so the list begins empty,
			// and a count of 0 leaves it empty.
			for (int _c_ = _os_.Unmarshal_ushort(); _c_ > 0; --_c_)
			{
				msgdata _v_ = new msgdata();
				_v_.Unmarshal(_os_);
				this.datas.Add(_v_);
			}
			for (int _c_ = _os_.Unmarshal_ushort(); _c_ > 0; --_c_)
			{ string _v_;_v_ = _os_.Unmarshal_string(); this.likes_dataid.Add(_v_); }
			{ playerid = _os_.Unmarshal_ulong();}
			{ msgnum = _os_.Unmarshal_ulong();}
			return _os_;
		}


		/// <summary>
		/// Clears and re-initialises this record's own stream before marshalling. Because of that,
		/// repeated calls return only the current fields and never append to earlier output.
		/// </summary>
		public byte[] ToBytes()
		{
			_os_.Clear();
		    _os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Builds a debug string such as (711,[a,b,][x,]5,3,). A comma follows each item, and each
		/// list element is shown through its own ToString.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append("[");
			foreach (msgdata _v_ in this.datas)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append("[");
			foreach (var _v_ in this.likes_dataid)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append(playerid).Append(",");
			_sb_.Append(msgnum).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}

}
