/*
 * Defines message 2377, carrying the id of a role that died together with the name and id of the
 * enemy. Unmarshal decodes raw bytes into a new Data through a reused stream. Process passes that
 * Data to subscribed listeners, or logs an error when there are none. Marshal and ToBytes encode
 * the same layout.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_role_die_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2377;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 dieroleid;
			public string enemyname;
			public UInt64 enemyroleid;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 2377;
				dieroleid = 0;
				enemyname = string.Empty;
				enemyroleid = 0;
				
			}

			public Data (UInt64 dieroleid, string enemyname, UInt64 enemyroleid)
			{ 
   
				msgid = 2377;
				this.dieroleid = dieroleid;
				this.enemyname = enemyname;
				this.enemyroleid = enemyroleid;
				
			}

			/// <summary>
			/// Order is msgid, dieroleid, enemyname, enemyroleid. The string sits between the two
			/// ids, so both the encoder and the decoder must keep it there.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (dieroleid);
				os.Marshal (enemyname);
				os.Marshal (enemyroleid);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				dieroleid = os.Unmarshal_ulong ();
				enemyname = os.Unmarshal_string ();
				enemyroleid = os.Unmarshal_ulong ();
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
			/// Data(9, "x", 4) prints (2377,9,x,4,), with a comma after the last field too.
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (dieroleid).Append (',');
				sb.Append (enemyname).Append (',');
				sb.Append (enemyroleid).Append (',');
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
		/// The null check covers the case where no listener was added, or where every listener was
		/// removed again.
		/// </summary>
		public void Process (object data)
		{
			if (null != this.onReciveEvent)
				this.onReciveEvent (data);
			else
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_role_die_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_role_die_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_role_die_s2c.Data data = new watch_role_die_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
