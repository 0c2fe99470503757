/*
 * Encodes and decodes message 2319, which carries a byte skill id, a 64-bit player id and a
 * count-prefixed list of split_skill_ball entries. The outer protocol object turns received bytes
 * into a fresh Data through Unmarshal and turns a Data back into bytes through Marshal. Process
 * passes a payload to the subscribed delegates. The nested Data owns the field order, and its
 * Marshal and Unmarshal must list the fields identically because the stream holds bare values in
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine.SceneManagement;
using UnityEngine;
using LuaFramework;
using msg_class;
namespace msg_class {
public class split_skill_s2c : IProtocol
{
	public split_skill_s2c(){}
	public static readonly ushort MSGID = 2319;
	public static ushort GetMsgId(){ return MSGID; }
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener(ProtocolDelegate p){ onReciveEvent += p; }
	public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
	/// <summary>
	/// A payload that arrives with no subscriber is only logged as an error and then dropped, so a
	/// handler has to be added before the message is processed.
	/// </summary>
	public void Process(object data) { if(onReciveEvent!=null){ onReciveEvent(data); } else { Debug.LogError("!!!!!!!! error: s2c  msgname:split_skill_s2c no handle ");} }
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
	 // Replace loads the new bytes and Init runs before any field is read, so decoding starts with
	 // the message id.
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
			skillid = 0;
			playerid = 0;
			splitskillballs = new List<split_skill_ball>();
		}
		
		public Data (byte skillid, ulong playerid, List<split_skill_ball> splitskillballs) 
		{
			this.msgid = MSGID;
			this.skillid = skillid;
			this.playerid = playerid;
			this.splitskillballs = splitskillballs;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			// The buffer belongs to this Data and is cleared and reinitialised first, so calling
			// ToBytes twice yields the same bytes rather than the second result appended to the
			// first.
			_os_.Clear(); _os_.Init(); 
			Marshal(_os_); return _os_.GetBytes();
		}
		
		
		 public OctetsStream Marshal (OctetsStream os) 
		{
			os.Marshal(this.msgid);
			os.Marshal(skillid);
			os.Marshal(playerid);
			// The list goes out as its count cast to ushort, followed by each ball in order: three
			// balls write 3 and then three encoded balls. The cast keeps only the low 16 bits, so
			// a list must hold at most 65,535 entries to decode back to the same length.
			os.Marshal((ushort)splitskillballs.Count);foreach(var _v_ in splitskillballs){os.Marshal(_v_);}
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			skillid = os.Unmarshal_byte();
			playerid = os.Unmarshal_ulong();
			// The loop reads the count once and decodes that many balls, appending each to the
			// list the constructor created. A count of 0 leaves the list empty.
			for(int count = os.Unmarshal_ushort();count > 0;count--){var _v_ = new split_skill_ball(); _v_.Unmarshal(os);splitskillballs.Add(_v_);}
			return os;
		}
		
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(this.msgid).Append(',');
			sb.Append((byte)skillid).Append(',');
			sb.Append((ulong)playerid).Append(',');
			sb.Append('[');foreach(var _v_ in splitskillballs){sb.Append(_v_).Append(',');}sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort msgid;
		public byte skillid;
		public ulong playerid;
		public List<split_skill_ball> splitskillballs;
	}
};
}
