/*
 * Defines message 424, the reply to 423: a list of icondata records preceded by a ushort count.
 * The handler decodes incoming bytes through its reused stream into a new Data. It then hands that
 * Data to the listeners registered with AddReciveListener. Each icondata element marshals and
 * unmarshals itself, so this record only frames the list with its count.
 */
namespace msg_class
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using LuaFramework;


public class get_roleicons_s2c : IProtocol 
{
	public static readonly ushort MSGID = 424;
	/// <summary>
	/// Reused for each decode. Replace loads the bytes and Init restarts reading.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	private event ProtocolDelegate onReciveEvent;

	public get_roleicons_s2c()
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:get_roleicons_s2c no handle ");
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
		public List<icondata> roles;
		private OctetsStream _os_ = new OctetsStream();
		 
		public Data()
		{
		    msgid = 424;
			roles = new List<icondata>();
		}
	
		public Data(List<icondata> roles)
		{
			this.msgid = 424;
			this.roles = roles;
		}
		
		public OctetsStream Marshal(OctetsStream _os_)
		{
			_os_.Marshal(msgid);
			// The list count is written as a ushort before the elements. It must equal the number
			// of icondata records that follow, because Unmarshal reads exactly that many.
			_os_.Marshal((ushort)this.roles.Count);
			foreach (icondata _v_ in this.roles)
				_os_.Marshal(_v_);
			return _os_;
		}

		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			msgid = _os_.Unmarshal_ushort();
			// For each counted element, a new icondata decodes itself from the same stream and is
			// appended. A count of 0 yields an empty roles list.
			for (int _c_ = _os_.Unmarshal_ushort(); _c_ > 0; --_c_)
			{
				icondata _v_ = new icondata();
				_v_.Unmarshal(_os_);
				this.roles.Add(_v_);
			}
			return _os_;
		}


		public byte[] ToBytes()
		{
			// Clears the record's stream before marshalling, so each call returns only the present
			// contents.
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
			_sb_.Append("[");
			foreach (icondata _v_ in this.roles)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}

}
