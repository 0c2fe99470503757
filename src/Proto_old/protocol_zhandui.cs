/*
 * Defines request and reply message codecs. Each has a fixed numeric message id and a nested Data
 * payload that writes and reads its fields through OctetsStream in one set order. Outgoing
 * payloads become bytes through Data.ToBytes or the outer Marshal. Incoming bytes go through the
 * outer Unmarshal, which builds a fresh Data and fills it from a decode stream that the codec
 * instance keeps and reuses across calls. Process then hands the decoded payload to every handler
 * registered with AddReciveListener, or logs an error when none is registered. Payloads whose
 * constructors call NetworkManager.Instance().GetHttpAuth need that singleton ready whenever a
 * Data is built, including during decoding.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
	/// <summary>
	/// Codec for message id 899, whose payload carries an auth block and one ulong id.
	/// </summary>
	public class zhandui_members_c2s : IProtocol
	{
		/// <summary>
		/// Multicast delegate holding the registered handlers. It is null until the first add, and
		/// removing the last handler makes it null again, which sends Process down the logging
		/// branch.
		/// </summary>
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 899;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		/// <summary>
		/// Handlers run synchronously in the order they were added. With no handler, the decoded
		/// payload is dropped after the log line.
		/// </summary>
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_members_c2s no handle ");
			}
		}
		/// <summary>
		/// Expects this class's own Data; any other object makes the cast throw
		/// InvalidCastException. A new stream is made on each call, so the returned array does not
		/// share a buffer with later calls.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		/// <summary>
		/// Decode buffer shared by every Unmarshal call on this codec instance. Each call replaces
		/// its contents, so two decodes must not run at the same time on one instance.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			// Replace loads the incoming bytes and Init runs before any field is read, so a
			// previous message's bytes are not reused.
			ummarshalOct.Replace(stream);
			// Init must run after Replace and before the fields are read.
			ummarshalOct.Init();
			// Data() has already run, so auth holds whatever GetHttpAuth returned, and
			// auth.Unmarshal fills that object in place rather than creating one.
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong zhanduiid;
			/// <summary>
			/// The default constructor leaves zhanduiid at 0. Every constructor fixes msgid at 899.
			/// </summary>
			public Data()
			{
				msgid = 899;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				zhanduiid = (ulong)0;
			}
			public Data(ulong zhanduiid)
			{
				msgid = 899;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.zhanduiid = zhanduiid;
			}
			/// <summary>
			/// Wire layout is ushort msgid, then the auth block, then ulong zhanduiid, and
			/// Unmarshal below must read in exactly this order. For example, new Data(42) writes
			/// 899, the auth block, then 42.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(zhanduiid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				// msgid takes whatever value the stream carries; nothing here checks that it
				// equals 899.
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				zhanduiid = os.Unmarshal_ulong();
				return os;
			}
			/// <summary>
			/// Per-payload stream that ToBytes reuses.
			/// </summary>
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				// Clear and Init run on every call so bytes from an earlier ToBytes call do not
				// prefix the new result.
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// Builds a tuple in which every field is followed by a comma. With zhanduiid 42 the
			/// result is "(899," then auth's ToString, then ",42,)". A null auth appends nothing
			/// between the commas.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(zhanduiid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Reply codec 900, whose payload is a ushort count followed by that many zhanduirole entries.
	/// </summary>
	public class zhandui_members_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 900;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_members_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public List<zhanduirole> members;
			/// <summary>
			/// Allocates an empty list, which Unmarshal needs because it only appends to it.
			/// </summary>
			public Data()
			{
				msgid = 900;
				members = new List<zhanduirole>();
			}
			/// <summary>
			/// Keeps the caller's list reference, so later changes to that list show up in what
			/// Marshal writes.
			/// </summary>
			public Data(List<zhanduirole> members)
			{
				msgid = 900;
				this.members = members;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The count is cast to ushort, so the list must hold at most 65535 entries for the
				// prefix to match the entries written after it.
				os.Marshal((ushort)members.Count);
				// Entries are written in list order, which is the order Unmarshal rebuilds them
				// in.
				foreach(zhanduirole v in members)
				{
					os.Marshal(v);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads the count once, then decodes that many entries. A prefix of 3 runs the
				// body with n = 3, 2, 1, and a prefix of 0 skips the loop and leaves members
				// empty.
				for(int n=(int)os.Unmarshal_ushort(); n>0; n--)
				{
					zhanduirole tmp_v = new zhanduirole();
					tmp_v.Unmarshal(os);
					// Appends instead of replacing, so calling Unmarshal twice on one Data
					// accumulates entries from both streams.
					members.Add(tmp_v);
				}
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// The list appears in brackets with a comma after each element. Two roles shown as a
			/// and b give "(900,[a,b,])".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach(zhanduirole v in members)
				{
					sb.Append(v).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Request codec 901, whose payload has no arguments beyond msgid and auth, so it has only a
	/// default constructor.
	/// </summary>
	public class zhandui_new_members_c2s : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 901;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_new_members_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public Data()
			{
				msgid = 901;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
			}
			/// <summary>
			/// Layout is ushort 901 followed by the auth block; Unmarshal reads the same two items
			/// in the same order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// Yields "(901," then auth's text, then ",)".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Reply codec 902, whose payload is a count-prefixed list of newmember entries, laid out like
	/// the 900 reply.
	/// </summary>
	public class zhandui_new_members_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 902;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_new_members_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public List<newmember> members;
			/// <summary>
			/// The empty list created here is what Unmarshal appends decoded entries into.
			/// </summary>
			public Data()
			{
				msgid = 902;
				members = new List<newmember>();
			}
			/// <summary>
			/// Stores the list reference as given rather than copying it.
			/// </summary>
			public Data(List<newmember> members)
			{
				msgid = 902;
				this.members = members;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The same ushort cast applies, so at most 65535 entries keep the prefix in step
				// with the entries written.
				os.Marshal((ushort)members.Count);
				foreach(newmember v in members)
				{
					os.Marshal(v);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// The count prefix drives the loop. A value of 0 leaves the list empty, and each
				// pass reads one complete newmember before the next starts.
				for(int n=(int)os.Unmarshal_ushort(); n>0; n--)
				{
					newmember tmp_v = new newmember();
					tmp_v.Unmarshal(os);
					// As with the 900 reply, entries are appended, so a reused Data keeps its
					// earlier members.
					members.Add(tmp_v);
				}
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				// Each newmember is appended through its own ToString, followed by a comma.
				foreach(newmember v in members)
				{
					sb.Append(v).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Codec 911, whose payload is two strings and a ulong and which has no auth block.
	/// </summary>
	public class zhandui_newleader_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 911;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newleader_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public string zhanduiname;
			public string orileadername;
			public ulong newleaderid;
			/// <summary>
			/// Both strings default to string.Empty rather than null, and newleaderid defaults to
			/// 0.
			/// </summary>
			public Data()
			{
				msgid = 911;
				zhanduiname = string.Empty;
				orileadername = string.Empty;
				newleaderid = (ulong)0;
			}
			public Data(string zhanduiname, string orileadername, ulong newleaderid)
			{
				msgid = 911;
				this.zhanduiname = zhanduiname;
				this.orileadername = orileadername;
				this.newleaderid = newleaderid;
			}
			/// <summary>
			/// Order on the wire is msgid, zhanduiname, orileadername, newleaderid.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(zhanduiname);
				os.Marshal(orileadername);
				os.Marshal(newleaderid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// The two strings are read back in the order they were written. Changing the order
				// in only one of Marshal or Unmarshal would swap their values without any error.
				zhanduiname = os.Unmarshal_string();
				orileadername = os.Unmarshal_string();
				newleaderid = os.Unmarshal_ulong();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// With zhanduiname "A", orileadername "B" and newleaderid 7, the result is
			/// "(911,A,B,7,)".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(zhanduiname).Append(',');
				sb.Append(orileadername).Append(',');
				sb.Append(newleaderid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Codec 962, whose payload is only its msgid, so the message id alone is sent and read.
	/// </summary>
	public class zhandui_newmem_apply_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 962;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newmem_apply_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			/// <summary>
			/// The only field. Marshal writes 2 bytes' worth of ushort and Unmarshal reads it back.
			/// </summary>
			public ushort msgid;
			public Data()
			{
				msgid = 962;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// Always yields "(962,)" for a payload built here, since msgid is the only field.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Request codec 903, whose payload carries the auth block and one ulong roleid.
	/// </summary>
	public class zhandui_newmember_permit_c2s : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 903;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newmember_permit_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong roleid;
			/// <summary>
			/// roleid defaults to 0. The auth block is fetched for id 903 before any field is used.
			/// </summary>
			public Data()
			{
				msgid = 903;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				roleid = (ulong)0;
			}
			public Data(ulong roleid)
			{
				msgid = 903;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.roleid = roleid;
			}
			/// <summary>
			/// Layout is msgid, auth, roleid, and Unmarshal below mirrors it exactly.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Fills the existing auth object in place, so it depends on the constructor having
				// set auth.
				auth.Unmarshal(os);
				roleid = os.Unmarshal_ulong();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Reply codec 904, whose payload holds two ulongs, roleid then zhanduiid, with no auth block.
	/// </summary>
	public class zhandui_newmember_permit_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 904;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newmember_permit_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong roleid;
			public ulong zhanduiid;
			public Data()
			{
				msgid = 904;
				roleid = (ulong)0;
				zhanduiid = (ulong)0;
			}
			/// <summary>
			/// Arguments are taken in the same order as they go on the wire.
			/// </summary>
			public Data(ulong roleid, ulong zhanduiid)
			{
				msgid = 904;
				this.roleid = roleid;
				this.zhanduiid = zhanduiid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(roleid);
				os.Marshal(zhanduiid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// roleid is read before zhanduiid. Both have the same type, so reversing the order
				// in one method would swap them without any error.
				roleid = os.Unmarshal_ulong();
				zhanduiid = os.Unmarshal_ulong();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// With roleid 5 and zhanduiid 9, the result is "(904,5,9,)".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(zhanduiid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Request codec 905, whose field layout matches the 903 request and differs only in the id.
	/// </summary>
	public class zhandui_newmember_refuse_c2s : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 905;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newmember_refuse_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong roleid;
			public Data()
			{
				msgid = 905;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				roleid = (ulong)0;
			}
			/// <summary>
			/// Fetches auth with id 905, so the auth differs from the 903 payload even for the same
			/// roleid.
			/// </summary>
			public Data(ulong roleid)
			{
				msgid = 905;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.roleid = roleid;
			}
			/// <summary>
			/// Writes msgid, auth, then roleid.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				return os;
			}

			/// <summary>
			/// Reads the three items back in the same order they were written.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				roleid = os.Unmarshal_ulong();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Reply codec 906, whose payload is a ulong roleid followed by a string.
	/// </summary>
	public class zhandui_newmember_refuse_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 906;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_newmember_refuse_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong roleid;
			public string zhanduiname;
			/// <summary>
			/// zhanduiname defaults to string.Empty and roleid to 0.
			/// </summary>
			public Data()
			{
				msgid = 906;
				roleid = (ulong)0;
				zhanduiname = string.Empty;
			}
			public Data(ulong roleid, string zhanduiname)
			{
				msgid = 906;
				this.roleid = roleid;
				this.zhanduiname = zhanduiname;
			}
			/// <summary>
			/// The ulong comes before the string on the wire; Unmarshal keeps that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(roleid);
				os.Marshal(zhanduiname);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				roleid = os.Unmarshal_ulong();
				zhanduiname = os.Unmarshal_string();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// With roleid 5 and zhanduiname "T", the result is "(906,5,T,)".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(zhanduiname).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Request codec 907, whose payload carries auth, a string and two ushort values.
	/// </summary>
	public class zhandui_notice_recruit_c2s : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 907;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_notice_recruit_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string notice;
			public ushort chktype;
			public ushort needgrade;
			/// <summary>
			/// Defaults are an empty notice and 0 for both ushort fields.
			/// </summary>
			public Data()
			{
				msgid = 907;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				notice = string.Empty;
				chktype = (ushort)0;
				needgrade = (ushort)0;
			}
			/// <summary>
			/// Parameters follow the wire order of the three non-auth fields.
			/// </summary>
			public Data(string notice, ushort chktype, ushort needgrade)
			{
				msgid = 907;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.notice = notice;
				this.chktype = chktype;
				this.needgrade = needgrade;
			}
			/// <summary>
			/// Layout is msgid, auth, notice, chktype, needgrade. chktype and needgrade are both
			/// ushort, so their order must match in Marshal and Unmarshal or the values swap
			/// without any error.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(notice);
				os.Marshal(chktype);
				os.Marshal(needgrade);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// auth is filled in before notice is read, matching the write order.
				auth.Unmarshal(os);
				notice = os.Unmarshal_string();
				chktype = os.Unmarshal_ushort();
				needgrade = os.Unmarshal_ushort();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// With notice "hi", chktype 1 and needgrade 30, the result is "(907," then auth's
			/// text, then ",hi,1,30,)".
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(notice).Append(',');
				sb.Append(chktype).Append(',');
				sb.Append(needgrade).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

	/// <summary>
	/// Reply codec 908, whose payload holds only msgid, like the 962 codec.
	/// </summary>
	public class zhandui_notice_recruit_s2c : IProtocol
	{
		private event ProtocolDelegate onReciveEvent = null;
		public static readonly ushort MSGID = 908;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_notice_recruit_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data retdata = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			retdata.Unmarshal(ummarshalOct);

			return retdata;
		}
		public class Data : IMarshal
		{
			public ushort msgid;
			public Data()
			{
				msgid = 908;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				return os;
			}

			/// <summary>
			/// Reads back only the ushort id; any further bytes in the stream are left unread.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				return os;
			}
			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// Always yields "(908,)" for a payload built here.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}

}
