/*
 * Defines message 2376 as a protocol handler plus a Data payload holding a gift's sender id and
 * name, gift id and count, and receiver id and name. Unmarshal turns raw bytes into a fresh Data
 * by loading them into a reused stream and reading the fields in a fixed order. Process then hands
 * that object to every subscribed listener, or logs an error if none is subscribed. Marshal and
 * ToBytes write the same fields in the same order, so the encoder and decoder must change
 * together.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_gift_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2376;
		private event ProtocolDelegate onReciveEvent;
		/// <summary>
		/// Reused by every Unmarshal call on this instance, with new bytes loaded into it before
		/// each decode.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public UInt64 giftroleid;
			public UInt16 giftid;
			public UInt16 giftnum;
			public string giftrolename;
			public UInt64 toroleid;
			public string torolename;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				// Matches MSGID, so a default-built payload carries the right id when marshalled.
				msgid = 2376;
				giftroleid = 0;
				giftid = 0;
				giftnum = 0;
				giftrolename = string.Empty;
				toroleid = 0;
				torolename = string.Empty;
				
			}

			public Data (UInt64 giftroleid, UInt16 giftid, UInt16 giftnum, string giftrolename, UInt64 toroleid, string torolename)
			{ 
   
				msgid = 2376;
				this.giftroleid = giftroleid;
				this.giftid = giftid;
				this.giftnum = giftnum;
				this.giftrolename = giftrolename;
				this.toroleid = toroleid;
				this.torolename = torolename;
				
			}

			/// <summary>
			/// Wire order is msgid, giftroleid, giftid, giftnum, giftrolename, toroleid,
			/// torolename. Unmarshal reads in exactly this order, so reordering only one side
			/// misreads every later field.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (giftroleid);
				os.Marshal (giftid);
				os.Marshal (giftnum);
				os.Marshal (giftrolename);
				os.Marshal (toroleid);
				os.Marshal (torolename);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				giftroleid = os.Unmarshal_ulong ();
				giftid = os.Unmarshal_ushort ();
				giftnum = os.Unmarshal_ushort ();
				giftrolename = os.Unmarshal_string ();
				toroleid = os.Unmarshal_ulong ();
				torolename = os.Unmarshal_string ();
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
			/// Every field is followed by a comma, including the last, so Data(5, 3, 2, "a", 7,
			/// "b") prints (2376,5,3,2,a,7,b,).
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (giftroleid).Append (',');
				sb.Append (giftid).Append (',');
				sb.Append (giftnum).Append (',');
				sb.Append (giftrolename).Append (',');
				sb.Append (toroleid).Append (',');
				sb.Append (torolename).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_gift_s2c no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_gift_s2c.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_gift_s2c.Data data = new watch_gift_s2c.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
