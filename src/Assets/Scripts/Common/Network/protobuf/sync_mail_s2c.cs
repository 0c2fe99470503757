/*
 * Encodes and decodes message 533, whose payload is a count-prefixed list of maildata records
 * after the message id. Unmarshal refills the instance's reader with the received bytes and
 * returns a new Data. Marshal writes a Data through a fresh stream. Process forwards a payload to
 * the subscribed delegates, and when none are registered it logs an error and does nothing else.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class sync_mail_s2c : IProtocol
{
	public sync_mail_s2c(){}
	public static readonly ushort MSGID = 533;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:sync_mail_s2c no handle ");} }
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
	 // Reloading and resetting the reader means each decode starts at the first byte of the new
	 // array.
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
			// The list starts empty and is never null, so Unmarshal can append to it directly and
			// Marshal can read its Count.
			maillist = new List<maildata>();
		}
		
		public Data (List<maildata> maillist) 
		{
			this.msgid = MSGID;
			this.maillist = maillist;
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
			// The list count is sent as a ushort ahead of the records. Ten mails write 10 and then
			// ten encoded maildata values. Lists longer than 65,535 do not fit in that count.
			os.Marshal((ushort)maillist.Count);foreach(var _v_ in maillist){os.Marshal(_v_);}
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Decodes exactly the counted number of maildata records and adds them in wire order.
			for(int count = os.Unmarshal_ushort();count > 0;count--){var _v_ = new maildata(); _v_.Unmarshal(os);maillist.Add(_v_);}
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.msgid).Append(',');
			// Output is (533,[m1,m2,],), where each mail is rendered by its own ToString and
			// followed by a comma.
			sb.Append('[');foreach(var _v_ in maillist){sb.Append(_v_).Append(',');}sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
		public List<maildata> maillist;
	}
};
}
