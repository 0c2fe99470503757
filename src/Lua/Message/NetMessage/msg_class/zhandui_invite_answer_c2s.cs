/*
 * Defines message 931, built on the client with an auth value, an answer code and two ulong ids.
 * Data writes msgid, auth, answer, zhanduiid and zhanduileader in that order, and Unmarshal reads
 * them in the same order. The outer handler casts, marshals, unmarshals and dispatches to
 * listeners. It gets the auth from NetworkManager each time a Data is built.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_invite_answer_c2s : IProtocol
{
	public static readonly ushort MSGID = 931;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 931;
			// auth is fetched for msgid 931 at construction. A Data therefore cannot be built,
			// even for decoding, unless NetworkManager.Instance() can give one.
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			answer = 0;
			zhanduiid = 0;
			zhanduileader = 0;
		}
		public Data(ushort answer, ulong zhanduiid, ulong zhanduileader)
		{
			this.msgid = 931;
			this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
			this.answer = answer;
			this.zhanduiid = zhanduiid;
			this.zhanduileader = zhanduileader;
		}
		public ushort msgid;
		public http_auth auth;
		/// <summary>
		/// Sent as a ushort, so any answer code must fit in 0 to 65535.
		/// </summary>
		public ushort answer;
		public ulong zhanduiid;
		public ulong zhanduileader;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// auth follows msgid directly. answer and the two ids come after it in a fixed order.
			os.Marshal(auth);
			os.Marshal(answer);
			os.Marshal(zhanduiid);
			os.Marshal(zhanduileader);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Decodes into the auth object already made by the constructor. Reads after this
			// assume auth consumed exactly the bytes its own Marshal would write.
			auth.Unmarshal(os);
			answer = os.Unmarshal_ushort();
			zhanduiid = os.Unmarshal_ulong();
			zhanduileader = os.Unmarshal_ulong();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// Resets this Data's private stream before writing, because every ToBytes call reuses
			// it.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// For answer 1, zhanduiid 5 and zhanduileader 9, the text is "(931,<auth>,1,5,9,)".
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(auth).Append(",");
			_sb_.Append(answer).Append(",");
			_sb_.Append(zhanduiid).Append(",");
			_sb_.Append(zhanduileader).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// Shared by every Unmarshal call on the handler.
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
		// Dispatches the decoded object to each registered listener. With none, it logs an error.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_invite_answer_c2s no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// data must be a zhandui_invite_answer_c2s.Data, or the cast throws InvalidCastException.
    	OctetsStream os = new OctetsStream();
		((zhandui_invite_answer_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_invite_answer_c2s.Data data = new zhandui_invite_answer_c2s.Data();
		// Refills the shared stream with the bytes and re-initialises it before decoding.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
