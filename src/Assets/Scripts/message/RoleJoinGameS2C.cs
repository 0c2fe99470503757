/*
 * Encodes and decodes the message with id 203, which carries a list of server entries. The nested
 * Data writes the id, a 16-bit count and then each server to an OctetsStream, and its Unmarshal
 * reads them back in the same order. The outer class implements IProtocol: Unmarshal turns
 * received bytes into a new Data, and Process hands that object to every subscribed listener or
 * logs an error when there is none.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	public class role_join_game_s2c : IProtocol
	{
		public role_join_game_s2c()
		{
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public List<server> servers;
			public Data()
			{
				msgid = msg_class.role_join_game_s2c.MSGID;
				servers = new List<server>();
			}
			/// <summary>
			/// Keeps the caller's list itself, not a copy, so later edits to that list change what
			/// Marshal writes.
			/// </summary>
			public Data(List<server> servers)
			{
				msgid = msg_class.role_join_game_s2c.MSGID;
				this.servers = servers;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The count goes out as a ushort ahead of the items, so two servers are written as
				// 203, 2, server, server, and a reader expects at most 65535 entries.
				os.Marshal((ushort)(this.servers.Count));
				foreach (server _item in servers)
					os.Marshal(_item);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				// Adds to whatever servers already holds, so this should run on a fresh Data,
				// which is what the outer Unmarshal supplies.
				for (int _count_ = os.Unmarshal_ushort(); _count_ > 0; _count_--) {
					servers.Add(new server());
					servers[servers.Count - 1].Unmarshal(os);
				}
				return os;
			}
			
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append("(");
				stringBuilder.Append(msgid).Append(",");
				stringBuilder.Append("[");
				foreach (server _item in servers)
					stringBuilder.Append(_item).Append(",");
				stringBuilder.Append("]");
				stringBuilder.Append(")");
				return stringBuilder.ToString();
			}
		}

		public static readonly ushort MSGID = 203;
		public static ushort GetMsgId()
		{
			return msg_class.role_join_game_s2c.MSGID;
		}
		
		
		event ProtocolDelegate onReciveEvent;
		
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:role_join_game_s2c no handle ");
			}
		}
		
		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream();
			Data protocol =(Data)data;
			protocol.Marshal(os);
			return os.GetBytes ();
		}
		
		private OctetsStream ummarshalOct = new OctetsStream ();
		public object Unmarshal (byte[] stream)
		{
			Data protocol = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			protocol.Unmarshal(ummarshalOct);
			return protocol;
		}
	}
}
