/*
 * Defines message 2375, whose payload is a role id and a voice string after the message id.
 * Unmarshal decodes bytes through the protocol's reused stream into a new Data. Process delivers
 * that Data to listeners, or logs an error when none are registered. Marshal and ToBytes encode
 * the same three fields.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_voice_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2375;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 voiceroleid;
			public string voice;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 2375;
				voiceroleid = 0;
				voice = string.Empty;
				
			}

			/// <summary>
			/// Stores both values as given, without copying or checking the string.
			/// </summary>
			public Data (UInt64 voiceroleid, string voice)
			{ 
   
				msgid = 2375;
				this.voiceroleid = voiceroleid;
				this.voice = voice;
				
			}

			/// <summary>
			/// The string comes last, after the id, and Unmarshal reads the fields in the same
			/// order.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (voiceroleid);
				os.Marshal (voice);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				voiceroleid = os.Unmarshal_ulong ();
				voice = os.Unmarshal_string ();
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
			/// Data(4, "v") prints (2375,4,v,).
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (voiceroleid).Append (',');
				sb.Append (voice).Append (',');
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

		/// <summary>
		/// Removing a handler that was never added leaves the event unchanged.
		/// </summary>
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			this.onReciveEvent -= p;
		}

		public void Process (object data)
		{
			if (null != this.onReciveEvent)
				this.onReciveEvent (data);
			else
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_voice_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_voice_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_voice_s2c.Data data = new watch_voice_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
