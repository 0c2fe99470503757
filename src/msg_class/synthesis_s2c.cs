/*
 * Handles message 479, whose payload is nothing but its own ushort message id. Marshal writes that
 * id and Unmarshal reads it back, so a listener registered through AddReciveListener learns only
 * that the message arrived. The outer class follows the same decode, encode and dispatch pattern
 * as the other protocol objects, with a per-instance reader reused on every Unmarshal call.
 */
using System;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class synthesis_s2c : IProtocol
{
	public synthesis_s2c(){}
	public static readonly ushort MSGID = 479;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:synthesis_s2c no handle ");} }
	// 编码
	public byte[] Marshal(System.Object data)
	{
	 var os = new OctetsStream(); 
	 ((Data)data).Marshal(os); 
	 return os.GetBytes(); 
	}
	// 解码
	private OctetsStream ummarshalOct = new OctetsStream();
	public System.Object Unmarshal(byte[] stream)
	{
	 var data = new Data();
	 // The reader is refilled with this call's bytes and reset before the single id field is read.
	 ummarshalOct.Replace(stream);
	 ummarshalOct.Init(); 
	 data.Unmarshal(ummarshalOct); 
	 return data; 
	}

	public class Data : IMarshal
	{
		public Data()
		{
			// The id is the only state, so the constructor sets it and nothing else.
			msgid = MSGID;
		}
		
		
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			_os_.Clear(); _os_.Init(); 
			Marshal(_os_); return _os_.GetBytes();
		}
		
		
		 public OctetsStream Marshal (OctetsStream os) 
		{
			// The encoding consists of this one field.
			os.Marshal(this.msgid);
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			// The printed form is always (479,), because the id is the only field.
			sb.Append(this.msgid).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
	}
};
}
