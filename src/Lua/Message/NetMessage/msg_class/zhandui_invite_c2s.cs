/*
 * Defines message 914, built on the client with an auth value, a target roleid and a zhanduiname
 * string. Data writes msgid, auth, roleid and zhanduiname in that order, and Unmarshal reads them
 * back identically. The handler obtains a fresh auth through NetworkManager for every Data it
 * constructs. It then casts, encodes, decodes and dispatches to listeners.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_invite_c2s : IProtocol
{
	public static readonly ushort MSGID = 914;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 914;
			// Every construction calls NetworkManager.Instance().GetHttpAuth(914). This includes
			// the empty Data made inside Unmarshal.
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			roleid = 0;
			// Starts as "" so a default Data has a string to write.
			zhanduiname = "";
		}
		public Data(ulong roleid, string zhanduiname)
		{
			this.msgid = 914;
			this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.roleid = roleid;
			this.zhanduiname = zhanduiname;
		}
		public ushort msgid;
		public http_auth auth;
		public ulong roleid;
		public string zhanduiname;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The order msgid, auth, roleid, zhanduiname is the wire format, and Unmarshal below
			// depends on it.
			os.Marshal(auth);
			os.Marshal(roleid);
			os.Marshal(zhanduiname);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Decodes into the existing auth instance from the constructor, then continues with
			// roleid and zhanduiname.
			auth.Unmarshal(os);
			roleid = os.Unmarshal_ulong();
			zhanduiname = os.Unmarshal_string();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// Resets the instance's reused stream so that each ToBytes result holds only the
			// current fields.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// For roleid 3 and zhanduiname "x" the text is "(914,<auth>,3,x,)".
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(auth).Append(",");
			_sb_.Append(roleid).Append(",");
			_sb_.Append(zhanduiname).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// Reused across Unmarshal calls on this handler.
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
		// Runs every listener added through AddReciveListener. Otherwise, it logs an error.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_invite_c2s no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// Throws InvalidCastException unless data is a zhandui_invite_c2s.Data.
    	OctetsStream os = new OctetsStream();
		((zhandui_invite_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_invite_c2s.Data data = new zhandui_invite_c2s.Data();
		// The shared stream is reloaded and re-initialised for each message before decoding.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
