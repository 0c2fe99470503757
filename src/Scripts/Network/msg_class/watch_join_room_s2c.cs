/*
 * Defines message 2371, a reply whose payload is a single 16-bit result after the message id.
 * Unmarshal decodes incoming bytes into a new Data, and Process passes it to the registered
 * listeners. Marshal and ToBytes produce the reverse encoding.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_join_room_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2371;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt16 result;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 2371;
				result = 0;
				
			}

			public Data (UInt16 result)
			{ 
   
				msgid = 2371;
				this.result = result;
				
			}

			/// <summary>
			/// msgid goes first and result second, and Unmarshal reads them in the same order.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (result);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				result = os.Unmarshal_ushort ();
				return os;
			}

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
				sb.Append (result).Append (',');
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

		/// <summary>
		/// Handlers run in subscription order, and a handler added twice runs twice. With no
		/// handler attached, the call just logs an error.
		/// </summary>
		public void Process (object data)
		{
			if (null != this.onReciveEvent)
				this.onReciveEvent (data);
			else
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_join_room_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_join_room_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_join_room_s2c.Data data = new watch_join_room_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
