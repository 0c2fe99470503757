/*
 * Defines message 918, which carries a list of zhdui_honor records and turns them into bytes and
 * back. The nested Data class holds the fields and writes them in a fixed order. The outer handler
 * reads incoming bytes into a fresh Data through one reused stream. It then hands the result to
 * every listener registered through AddReciveListener.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_honor_s2c : IProtocol
{
	/// <summary>
	/// Same value that both Data constructors put in msgid. GetMsgId returns it so callers can
	/// match this handler to message 918.
	/// </summary>
	public static readonly ushort MSGID = 918;
	/// <summary>
	/// Multicast event: every delegate added through AddReciveListener is called by Process, in the
	/// order it was added.
	/// </summary>
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 918;
			// The list starts empty, not null, so Marshal and Unmarshal can use it on a freshly
			// built Data.
			honors = new System.Collections.Generic.List<zhdui_honor>();
		}
		public Data(System.Collections.Generic.List<zhdui_honor> honors)
		{
			this.msgid = 918;
			this.honors = honors;
		}
		public ushort msgid;
		public System.Collections.Generic.List<zhdui_honor> honors;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count is cast to ushort. The list must hold at most 65535 entries for the count
			// to match what follows; for example, 65537 entries would write a count of 1.
			os.Marshal((ushort)honors.Count);
			foreach (zhdui_honor _v0 in honors)
			{
				os.Marshal(_v0);
			}
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Reads the ushort count, then that many records, and appends each one to honors. On a
			// fresh Data the list is empty, so it ends up with exactly the entries that were
			// received.
			for (int _c0 = os.Unmarshal_ushort(); _c0 > 0; --_c0)
			{
				zhdui_honor _v0;
				_v0 = new zhdui_honor();
				_v0.Unmarshal(os);
				honors.Add(_v0);
			}
			return os;
		}
		
		public byte[] ToBytes()
		{
			// This stream belongs to the Data instance and is reused on every ToBytes call, so it
			// is cleared and re-initialised before Marshal writes into it.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// Produces text such as "(918,[a,b,])": each entry is followed by a comma, including
			// the last one.
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append("[");
			foreach (zhdui_honor _v in honors)
        	{
				_sb_.Append(_v).Append(",");
			}
			_sb_.Append("]");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// One stream is shared by every Unmarshal call on this handler, so each call reloads it with
	/// the new bytes.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	public static ushort GetMsgId()
	{
		return MSGID;
	} 
	
	//添加协议回调
	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}
	//删除协议回调
	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	//处理协议
	public void Process(System.Object data)
	{
		// If no listener is registered, the message is logged as an error and goes nowhere else.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_honor_s2c no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// The argument must be a zhandui_honor_s2c.Data, or the cast throws InvalidCastException.
    	OctetsStream os = new OctetsStream();
		((zhandui_honor_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_honor_s2c.Data data = new zhandui_honor_s2c.Data();
		// Replace loads the received bytes, and Init must follow before Data.Unmarshal reads from
		// the stream.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
