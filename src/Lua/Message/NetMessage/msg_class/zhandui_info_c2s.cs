/*
 * Defines message 893, built on the client from one zhanduiid and an auth value. The nested Data
 * writes msgid, auth and zhanduiid in that order. Unmarshal reads them back in the same order. The
 * outer handler gives outside code one shared entry point for marshalling, unmarshalling and
 * listener dispatch.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_info_c2s : IProtocol
{
	public static readonly ushort MSGID = 893;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 893;
			// auth comes from NetworkManager.Instance().GetHttpAuth(msgid). This means any Data
			// built here, including the one built in Unmarshal, needs that manager to be
			// available.
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			zhanduiid = 0;
		}
		public Data(ulong zhanduiid)
		{
			this.msgid = 893;
			this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.zhanduiid = zhanduiid;
		}
		public ushort msgid;
		public http_auth auth;
		public ulong zhanduiid;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// auth goes between msgid and zhanduiid, and Unmarshal must read it at the same place.
			os.Marshal(auth);
			os.Marshal(zhanduiid);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Fills the auth object made in the constructor in place, rather than building a new
			// one.
			auth.Unmarshal(os);
			zhanduiid = os.Unmarshal_ulong();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// Resets this instance's own stream so that an earlier ToBytes call leaves nothing in
			// the new result.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// For zhanduiid 42 the text is "(893,<auth>,42,)", where <auth> is whatever
			// auth.ToString gives.
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(auth).Append(",");
			_sb_.Append(zhanduiid).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// Reused by every Unmarshal call on this handler instance.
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
		// Calls each registered listener with the decoded object. With no listener, it only logs
		// an error.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_info_c2s no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// Throws InvalidCastException if data is not a zhandui_info_c2s.Data.
    	OctetsStream os = new OctetsStream();
		((zhandui_info_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_info_c2s.Data data = new zhandui_info_c2s.Data();
		// Loads the bytes and re-initialises the shared stream before the fields are read from it.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
