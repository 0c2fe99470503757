/*
 * Defines message 722, whose payload is the message id, an http_auth from NetworkManager, a player
 * id, the message words and a 16-bit isprivate value. Both constructors fetch the auth for this id
 * from the NetworkManager singleton. As a result, even decoding a Data through Unmarshal triggers
 * that lookup before the stream fills the fields. Marshal and Unmarshal share the field order, and
 * the auth object encodes and decodes its own part.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class write_message_c2s : IProtocol
	{
		public static readonly ushort MSGID = 722;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public UInt64 playerid;
			public string words;
			public UInt16 isprivate;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 722;
				auth = NetworkManager.Instance ().GetHttpAuth (msgid);
				playerid = 0;
				words = string.Empty;
				isprivate = 0;
				
			}

			public Data (UInt64 playerid, string words, UInt16 isprivate)
			{ 
   
				msgid = 722;
				auth = NetworkManager.Instance ().GetHttpAuth (msgid);
				this.playerid = playerid;
				this.words = words;
				this.isprivate = isprivate;
				
			}

			/// <summary>
			/// Order is msgid, auth, playerid, words, isprivate. The auth part sits second, so
			/// whatever it writes shifts where playerid starts.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (playerid);
				os.Marshal (words);
				os.Marshal (isprivate);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				playerid = os.Unmarshal_ulong ();
				words = os.Unmarshal_string ();
				isprivate = os.Unmarshal_ushort ();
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
			/// Data(8, "hi", 1) prints (722,A,8,hi,1,), where A is the auth object's ToString text.
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append (playerid).Append (',');
				sb.Append (words).Append (',');
				sb.Append (isprivate).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:write_message_c2s no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((write_message_c2s.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		/// <summary>
		/// Returns a new Data on each call. That Data is built with default values and an auth
		/// lookup before the stream overwrites them.
		/// </summary>
		public object Unmarshal (byte[] stream)
		{
			write_message_c2s.Data data = new write_message_c2s.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
