/*
 * Defines message 916, whose only payload is the string invitename. Data writes msgid then
 * invitename and reads them back in that order. The handler turns bytes into a new Data through a
 * reused stream and dispatches it to listeners.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_invite_refuse_s2c : IProtocol
{
	public static readonly ushort MSGID = 916;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 916;
			// Starts as "" so a default Data has a string to marshal.
			invitename = "";
		}
		public Data(string invitename)
		{
			this.msgid = 916;
			this.invitename = invitename;
		}
		public ushort msgid;
		public string invitename;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// Single payload field. It is written directly after msgid, and Unmarshal reads it in
			// the same place.
			os.Marshal(invitename);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			// msgid takes the value from the stream and is not compared with 916.
			msgid = os.Unmarshal_ushort();
			invitename = os.Unmarshal_string();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// This Data's stream is cleared and re-initialised before each reuse.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// For invitename "abc" the text is "(916,abc,)".
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(invitename).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// Reused for every Unmarshal on this handler.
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
		// Runs each registered listener with the decoded object. With none, it only logs an error.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_invite_refuse_s2c no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// A new stream per call. The cast throws InvalidCastException for any other type.
    	OctetsStream os = new OctetsStream();
		((zhandui_invite_refuse_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_invite_refuse_s2c.Data data = new zhandui_invite_refuse_s2c.Data();
		// Loads the bytes, then re-initialises before Data.Unmarshal reads them.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
