/*
 * Defines message 930, which carries a zhanduiname string, a zhanduiid and a ushort result. Data
 * writes them after msgid in that order and reads them back the same way. The handler decodes
 * bytes into a new Data through one reused stream. It hands the result to each registered
 * listener, or logs an error when none exist.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_join_s2c : IProtocol
{
	public static readonly ushort MSGID = 930;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 930;
			// The string starts as "" and the numbers at 0, so a default Data marshals cleanly.
			zhanduiname = "";
			zhanduiid = 0;
			result = 0;
		}
		/// <summary>
		/// Parameters match the wire order: name, id, then result.
		/// </summary>
		public Data(string zhanduiname, ulong zhanduiid, ushort result)
		{
			this.msgid = 930;
			this.zhanduiname = zhanduiname;
			this.zhanduiid = zhanduiid;
			this.result = result;
		}
		public ushort msgid;
		public string zhanduiname;
		public ulong zhanduiid;
		public ushort result;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(zhanduiname);
			os.Marshal(zhanduiid);
			// result is written last, so a reader only reaches it after the string and the id.
			os.Marshal(result);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			// Reads must follow Marshal exactly. Moving result ahead of the string would misread
			// every later byte.
			msgid = os.Unmarshal_ushort();
			zhanduiname = os.Unmarshal_string();
			zhanduiid = os.Unmarshal_ulong();
			result = os.Unmarshal_ushort();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// The per-instance stream is reset before each ToBytes call.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// For zhanduiname "t", zhanduiid 6 and result 0, the text is "(930,t,6,0,)".
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(zhanduiname).Append(",");
			_sb_.Append(zhanduiid).Append(",");
			_sb_.Append(result).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// Shared by every Unmarshal call on this handler.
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
		// Listeners receive the decoded Data as an object. With none, only an error is logged.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_join_s2c no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// The cast throws if data is not a zhandui_join_s2c.Data.
    	OctetsStream os = new OctetsStream();
		((zhandui_join_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_join_s2c.Data data = new zhandui_join_s2c.Data();
		// Reloads and re-initialises the shared stream, then decodes msgid, zhanduiname, zhanduiid
		// and result in order.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
