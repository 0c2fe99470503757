/*
 * Encodes and decodes message 699, which carries a 64-bit team id, a byte roomtype, an ip string,
 * a uint port and a reconnectkey string after the message id. Data defines that order for both
 * Marshal and Unmarshal. The outer class converts bytes to a new Data and back, and Process
 * forwards a payload to the registered listeners or logs an error when none exist.
 */
using System;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class team_join_game_s2c : IProtocol
{
	public team_join_game_s2c(){}
	public static readonly ushort MSGID = 699;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:team_join_game_s2c no handle ");} }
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
	 // Each decode reloads and resets the per-instance reader, so it starts from the first byte of
	 // the new array.
	 ummarshalOct.Init(); 
	 data.Unmarshal(ummarshalOct); 
	 return data; 
	}

	public class Data : IMarshal
	{
		public Data()
		{
			msgid = MSGID;
			teamid = 0;
			roomtype = 0;
			// Both strings start empty and the numbers start at zero, so a default Data encodes
			// without null strings.
			ip = string.Empty;
			port = 0;
			reconnectkey = string.Empty;
		}
		
		public Data (ulong teamid, byte roomtype, string ip, uint port, string reconnectkey) 
		{
			this.msgid = MSGID;
			this.teamid = teamid;
			this.roomtype = roomtype;
			this.ip = ip;
			this.port = port;
			this.reconnectkey = reconnectkey;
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
			os.Marshal(teamid);
			// roomtype is a byte and is written at that width. Unmarshal reads it with
			// Unmarshal_byte, so changing its type on one side only would shift every field after
			// it.
			os.Marshal(roomtype);
			os.Marshal(ip);
			// port is a uint and must be read back as a uint, because it sits between the two
			// strings and a width mismatch would misread reconnectkey.
			os.Marshal(port);
			os.Marshal(reconnectkey);
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			teamid = os.Unmarshal_ulong();
			roomtype = os.Unmarshal_byte();
			ip = os.Unmarshal_string();
			// The read order teamid, roomtype, ip, port, reconnectkey mirrors Marshal step for
			// step.
			port = os.Unmarshal_uint();
			reconnectkey = os.Unmarshal_string();
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.msgid).Append(',');
			sb.Append((ulong)teamid).Append(',');
			// roomtype is appended as a number, so a value of 2 prints as 2 rather than as a
			// character.
			sb.Append(roomtype).Append(',');
			sb.Append(ip).Append(',');
			sb.Append((uint)port).Append(',');
			sb.Append(reconnectkey).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
		public ulong teamid;
		public byte roomtype;
		public string ip;
		public uint port;
		public string reconnectkey;
	}
};
}
