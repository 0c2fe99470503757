/*
 * Encodes and decodes the message with id 2321, which carries a list of ball_posinfo entries. Data
 * writes the id, a 16-bit count and each entry, and Unmarshal rebuilds the list by reading the
 * count and then that many entries. The outer IProtocol class decodes received bytes into a fresh
 * Data, and Process passes it to every listener registered through AddReciveListener.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	public class role_move_pos_s2c : IProtocol
	{
		public role_move_pos_s2c()
		{
		}
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public List<ball_posinfo> posinfo;
			public Data()
			{
				msgid = msg_class.role_move_pos_s2c.MSGID;
				posinfo = new List<ball_posinfo>();
			}
			/// <summary>
			/// Stores the caller's list itself, not a copy.
			/// </summary>
			public Data(List<ball_posinfo> posinfo)
			{
				msgid = msg_class.role_move_pos_s2c.MSGID;
				this.posinfo = posinfo;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// For example, three entries are written as 2321, 3, then the three ball_posinfo
				// values, with the count sent as a ushort.
				os.Marshal((ushort)(this.posinfo.Count));
				foreach (ball_posinfo _item in posinfo)
					os.Marshal(_item);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				// Each pass appends a blank ball_posinfo and then lets it read its own fields from
				// the stream, so entries keep their wire order.
				for (int _count_ = os.Unmarshal_ushort(); _count_ > 0; _count_--) {
					posinfo.Add(new ball_posinfo());
					posinfo[posinfo.Count - 1].Unmarshal(os);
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
				foreach (ball_posinfo _item in posinfo)
					stringBuilder.Append(_item).Append(",");
				stringBuilder.Append("]");
				stringBuilder.Append(")");
				return stringBuilder.ToString();
			}
		}

		public static readonly ushort MSGID = 2321;
		public static ushort GetMsgId()
		{
			return msg_class.role_move_pos_s2c.MSGID;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:role_move_pos_s2c no handle ");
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
