/*
 * Defines message 797, which sends a gift. Its payload is the message id, an http_auth from
 * NetworkManager, a target player id, and a signed gift id and count. Both Data constructors fetch
 * the auth for this id from the NetworkManager singleton, so callers supply only the target and
 * gift fields. Marshal writes these five fields in order and Unmarshal reads them back, with the
 * auth object reading its own share of the stream.
 */
using LuaFramework;
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class watch_send_gift_c2s : IProtocol
	{
		public static readonly ushort MSGID = 797;
		private event ProtocolDelegate onReciveEvent;
		private OctetsStream ummarshalOct = new OctetsStream ();

		public class Data:IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public UInt64 toplayerid;
			/// <summary>
			/// Stored and encoded as a signed int and read with Unmarshal_int, unlike the UInt16
			/// gift fields of message 2376.
			/// </summary>
			public int giftid;
			public int giftnum;
				
			private OctetsStream _os_ = new OctetsStream ();
			public Data ()
			{ 
				msgid = 797;
				auth = NetworkManager.Instance ().GetHttpAuth (msgid);
				toplayerid = 0;
				giftid = 0;
				giftnum = 0;
				
			}

			public Data (UInt64 toplayerid, int giftid, int giftnum)
			{ 
   
				msgid = 797;
				// Like the default constructor, this also gets its auth from NetworkManager for id
				// 797.
				auth = NetworkManager.Instance ().GetHttpAuth (msgid);
				this.toplayerid = toplayerid;
				this.giftid = giftid;
				this.giftnum = giftnum;
				
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (toplayerid);
				os.Marshal (giftid);
				os.Marshal (giftnum);
				return os;
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				toplayerid = os.Unmarshal_ulong ();
				giftid = os.Unmarshal_int ();
				giftnum = os.Unmarshal_int ();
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
			/// Data(7, 1, 3) prints (797,A,7,1,3,), where A is the auth object's own ToString text.
			/// </summary>
			public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append (toplayerid).Append (',');
				sb.Append (giftid).Append (',');
				sb.Append (giftnum).Append (',');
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
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:watch_send_gift_c2s no handle ");
		}

		public byte[] Marshal (object data)
		{
			OctetsStream os = new OctetsStream (); 
			((watch_send_gift_c2s.Data)data).Marshal (os);
			return os.GetBytes ();
		}

		public object Unmarshal (byte[] stream)
		{
			watch_send_gift_c2s.Data data = new watch_send_gift_c2s.Data ();
			ummarshalOct.Replace (stream);
			ummarshalOct.Init ();
			data.Unmarshal (ummarshalOct);
			return data;
		}
	}

}
