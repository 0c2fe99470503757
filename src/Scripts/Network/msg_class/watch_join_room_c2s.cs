/*
 * Defines message 2370, whose Data payload carries two role ids and a join key, together with the
 * protocol object that converts it to and from bytes and dispatches decoded payloads. Encoding
 * goes through Data.Marshal. Decoding fills a new Data from a reused stream and returns it, after
 * which Process forwards it to subscribed listeners.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_join_room_c2s : IProtocol
	{
		public static readonly ushort MSGID = 2370;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 watchroleid;
			public UInt64 selfroleid;
			public string joinroomkey;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 2370;
				watchroleid = 0;
				selfroleid = 0;
				joinroomkey = string.Empty;
				
			}

			public Data (UInt64 watchroleid, UInt64 selfroleid, string joinroomkey)
			{ 
   
				msgid = 2370;
				this.watchroleid = watchroleid;
				this.selfroleid = selfroleid;
				this.joinroomkey = joinroomkey;
				
			}

			/// <summary>
			/// Writes msgid, watchroleid, selfroleid and joinroomkey in that order, which is the
			/// same order Unmarshal reads them back.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (watchroleid);
				os.Marshal (selfroleid);
				os.Marshal (joinroomkey);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				watchroleid = os.Unmarshal_ulong ();
				selfroleid = os.Unmarshal_ulong ();
				joinroomkey = os.Unmarshal_string ();
				return os;
			}

			/// <summary>
			/// Calls Clear and Init on the Data's own stream before each encode instead of
			/// allocating a new stream.
			/// </summary>
			public byte[] ToBytes ()
			{
				_os_.Clear ();
				_os_.Init ();
				Marshal (_os_);
				return _os_.GetBytes ();
			}

			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (watchroleid).Append (',');
				sb.Append (selfroleid).Append (',');
				sb.Append (joinroomkey).Append (',');
				sb.Append (')');

				return sb.ToString ();
			}

		}

		public static ushort GetMsgId ()
		{
			return MSGID;
		}

		public void AddReciveListener (ProtocolDelegate p)
		{
			this.onReciveEvent += p;
		}

		public void RemoveReciveListener (ProtocolDelegate p)
		{
			this.onReciveEvent -= p;
		}

		public void Process (object data)
		{
			if (null != this.onReciveEvent)
				this.onReciveEvent (data);
			else
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_join_room_c2s no handle ");
		}

		/// <summary>
		/// Casts its argument to this message's Data. Any other type throws InvalidCastException,
		/// and null throws NullReferenceException at the Marshal call.
		/// </summary>
		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_join_room_c2s.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_join_room_c2s.Data data = new watch_join_room_c2s.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
