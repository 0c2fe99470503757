/*
 * Defines message 805, whose payload is the message id followed by an http_auth value taken from
 * NetworkManager. Building any Data, including the one Unmarshal creates before decoding, asks the
 * NetworkManager singleton for the auth for this id, so that manager must be reachable. Marshal
 * writes the id and then the auth. Unmarshal reads the id and lets the auth object read its own
 * part.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_leave_room_c2s : IProtocol
	{
		public static readonly ushort MSGID = 805;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public http_auth auth;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 805;
				// Runs on every construction, so decoding also fetches an auth object before
				// filling it from the stream.
				auth = NetworkManager.Instance ().GetHttpAuth (msgid);
				
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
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
				sb.Append (auth).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_leave_room_c2s no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_leave_room_c2s.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_leave_room_c2s.Data data = new watch_leave_room_c2s.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
