/*
 * Encodes and decodes message 478, which carries an http_auth block and an int synthesisid after
 * the message id. Each Data gets its auth from the NetworkManager singleton by passing its own
 * message id, so creating a Data requires that manager to be available. Marshal writes id, auth
 * and synthesisid in that order, and Unmarshal reads them back the same way. The outer protocol
 * class converts between bytes and Data and forwards a payload to listeners through Process.
 */
using System;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class synthesis_c2s : IProtocol
{
	public synthesis_c2s(){}
	public static readonly ushort MSGID = 478;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:synthesis_c2s no handle ");} }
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
	 ummarshalOct.Replace(stream);
	 ummarshalOct.Init(); 
	 data.Unmarshal(ummarshalOct); 
	 return data; 
	}

	public class Data : IMarshal
	{
		public Data()
		{
			msgid = MSGID;
			// This lookup also runs for the empty Data that Unmarshal creates, because decoding
			// needs an existing auth object to fill.
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			synthesisid = 0;
		}
		
		public Data (int synthesisid) 
		{
			this.msgid = MSGID;
			this.auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.synthesisid = synthesisid;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			_os_.Clear(); _os_.Init(); 
			Marshal(_os_); return _os_.GetBytes();
		}
		
		
		 public OctetsStream Marshal (OctetsStream os) 
		{
			os.Marshal(this.msgid);
			// auth sits between the message id and synthesisid on the wire. Its encoding is
			// handled by the marshal call on the auth value itself.
			os.Marshal(auth);
			os.Marshal(synthesisid);
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Decoding writes into the auth object obtained in the constructor instead of
			// assigning a new one, so whatever GetHttpAuth returned receives the decoded values.
			auth.Unmarshal(os);
			synthesisid = os.Unmarshal_int();
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.msgid).Append(',');
			// auth is printed through its own ToString, nested inside this message's parentheses.
			sb.Append(auth).Append(',');
			sb.Append((int)synthesisid).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
		public http_auth auth;
		public int synthesisid;
	}
};
}
