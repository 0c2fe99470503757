/*
 * Encodes and decodes message 693, which carries an auth block, a 64-bit team id, a 64-bit
 * noticer_roleid, a ushort ask value and a gamename string after the message id. Both constructors
 * fetch auth from the NetworkManager singleton using the message id. Marshal and Unmarshal walk
 * the fields in one fixed order, and the outer class converts between bytes and Data and forwards
 * a payload to listeners through Process.
 */
using System;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class team_ask_notice_add_c2s : IProtocol
{
	public team_ask_notice_add_c2s(){}
	public static readonly ushort MSGID = 693;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:team_ask_notice_add_c2s no handle ");} }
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
	 // Reusing the per-instance reader means each decode overwrites the bytes loaded by the
	 // previous call.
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
			// auth is obtained here even when the object will be filled by Unmarshal, because
			// decoding writes into this existing instance.
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			teamid = 0;
			noticer_roleid = 0;
			ask = 0;
			// gamename starts empty rather than null, so a default Data has a value to encode.
			gamename = string.Empty;
		}
		
		public Data (ulong teamid, ulong noticer_roleid, ushort ask, string gamename) 
		{
			this.msgid = MSGID;
			this.auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.teamid = teamid;
			this.noticer_roleid = noticer_roleid;
			this.ask = ask;
			this.gamename = gamename;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			_os_.Clear(); _os_.Init(); 
			Marshal(_os_); return _os_.GetBytes();
		}
		
		
		 public OctetsStream Marshal (OctetsStream os) 
		{
			// The wire order is msgid, auth, teamid, noticer_roleid, ask, gamename. The two ulong
			// ids sit next to each other, so swapping them on either side exchanges team and role
			// with no error.
			os.Marshal(this.msgid);
			os.Marshal(auth);
			os.Marshal(teamid);
			os.Marshal(noticer_roleid);
			os.Marshal(ask);
			os.Marshal(gamename);
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Fills the constructor's auth object in place, then continues with the remaining
			// fields.
			auth.Unmarshal(os);
			teamid = os.Unmarshal_ulong();
			noticer_roleid = os.Unmarshal_ulong();
			// ask is read as a ushort to match its ushort field type on the write side.
			ask = os.Unmarshal_ushort();
			gamename = os.Unmarshal_string();
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append((ulong)teamid).Append(',');
			sb.Append((ulong)noticer_roleid).Append(',');
			// The example output is (693,auth,12,34,1,name,), with every field followed by a
			// comma.
			sb.Append((ushort)ask).Append(',');
			sb.Append(gamename).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
		public http_auth auth;
		public ulong teamid;
		public ulong noticer_roleid;
		public ushort ask;
		public string gamename;
	}
};
}
