/*
 * Defines message 2372, whose payload is a 64-bit role id and a 32-bit watchroles field after the
 * message id. Decoding loads the bytes into the protocol's reused stream and reads them into a
 * fresh Data, which Process hands to the listeners. Encoding writes the same three fields.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_room_init_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2372;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 watchroleid;
			public UInt32 watchroles;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 2372;
				watchroleid = 0;
				watchroles = 0;
				
			}

			public Data (UInt64 watchroleid, UInt32 watchroles)
			{ 
   
				msgid = 2372;
				this.watchroleid = watchroleid;
				this.watchroles = watchroles;
				
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (watchroleid);
				// watchroles is written as a UInt32 and read back with Unmarshal_uint, so changing
				// its type means changing both calls.
				os.Marshal (watchroles);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				watchroleid = os.Unmarshal_ulong ();
				watchroles = os.Unmarshal_uint ();
				return os;
			}

			public byte[] ToBytes ()
			{
				_os_.Clear ();
				_os_.Init ();
				Marshal (_os_);
				return _os_.GetBytes ();
			}

			/// <summary>
			/// Data(12, 3) prints (2372,12,3,).
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (watchroleid).Append (',');
				sb.Append (watchroles).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_room_init_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_room_init_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		/// <summary>
		/// Loads the bytes into the shared stream with Replace and Init before the new Data reads
		/// from it. The returned object is fresh on each call.
		/// </summary>
		public object Unmarshal (byte[] stream)
		{
			watch_room_init_s2c.Data data = new watch_room_init_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
