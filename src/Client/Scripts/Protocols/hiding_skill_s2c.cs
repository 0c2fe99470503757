/*
 * Defines the server broadcast with id 2341 that describes a player's hiding state. After the
 * message id come the player id, a state byte, the hiding time, a weaken float, a skill id byte
 * and a losespeed float. Data marshals these seven fields in declaration order and Unmarshal reads
 * them with the matching type readers, so any added field must go into both methods at the same
 * position. The wrapper decodes incoming bytes through a reused stream and delivers the Data to
 * listeners via Process.
 */
using System;
using System.Text;
using LuaFramework;
using msg_class;

namespace msg_class
{
///
/// 隐身技能广播
///
	public class hiding_skill_s2c : IProtocol
	{
		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 playerid;
			public byte state;
			public uint hidingtime;
			public float weaken;
			public byte skillid;
			public float losespeed;
			private OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				msgid = 2341;
				playerid = 0;
				state = 0;
				hidingtime = 0;
				weaken = 0;
				skillid = 0;
				losespeed = 0;
			}
			/// <summary>
			/// This constructor takes every field except msgid, which stays fixed at 2341 to match
			/// MSGID.
			/// </summary>
			public Data(UInt64 playerid, byte state, uint hidingtime, float weaken, byte skillid, float losespeed)
			{
				msgid = 2341;
				this.playerid = playerid;
				this.state = state;
				this.hidingtime = hidingtime;
				this.weaken = weaken;
				this.skillid = skillid;
				this.losespeed = losespeed;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(state);
				os.Marshal(hidingtime);
				os.Marshal(weaken);
				os.Marshal(skillid);
				os.Marshal(losespeed);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid=os.Unmarshal_ushort();
				playerid=os.Unmarshal_ulong();
				state=os.Unmarshal_byte();
				hidingtime=os.Unmarshal_uint();
				// Floats and bytes are interleaved, so reading skillid with the wrong width would
				// misalign losespeed and everything after it.
				weaken=os.Unmarshal_float();
				skillid=os.Unmarshal_byte();
				losespeed=os.Unmarshal_float();
				return os;
			}
			
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				this.Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString()
			{
				StringBuilder strbld = new StringBuilder();
				strbld.Append('(');
				strbld.Append(msgid).Append(',');
				strbld.Append(playerid).Append(',');
				strbld.Append(state).Append(',');
				strbld.Append(hidingtime).Append(',');
				strbld.Append(weaken).Append(',');
				strbld.Append(skillid).Append(',');
				strbld.Append(losespeed).Append(',');
				strbld.Append(')');
				return strbld.ToString();
			}
		}

		public static readonly ushort MSGID = 2341;
		
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream();
		
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:hiding_skill_s2c no handle ");
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((hiding_skill_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			// A new Data is built on each call, so a listener can keep the returned object even
			// though the stream itself is reused.
			hiding_skill_s2c.Data data = new hiding_skill_s2c.Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	};
}
