/*
 * Defines message 806, whose payload is nothing but its message id. The protocol object still
 * decodes bytes into a Data and forwards it through Process, so listeners receive a Data whose
 * only field is msgid.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_leave_room_s2c : IProtocol
	{
		public static readonly ushort MSGID = 806;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 806;
				
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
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
			/// With one field this prints (806,).
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_leave_room_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_leave_room_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		/// <summary>
		/// Each call returns a new Data, but the input bytes are always loaded into the same
		/// ummarshalOct stream first.
		/// </summary>
		public object Unmarshal (byte[] stream)
		{
			watch_leave_room_s2c.Data data = new watch_leave_room_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
