/*
 * Defines the wire messages exchanged with a server: each outer class pairs a fixed message id
 * with a nested Data payload and implements IProtocol. Data.Marshal writes msgid first and then
 * each field in a fixed order, and Data.Unmarshal reads them back in exactly that order. The outer
 * Marshal casts the object it gets to Data and encodes it into a fresh OctetsStream. The outer
 * Unmarshal refills a reusable per-protocol stream and decodes into a new Data. Process hands a
 * decoded object to the registered listeners. Every class whose name ends in c2s also carries an
 * http_auth taken from NetworkManager and written right after msgid; the s2c classes carry none.
 */
namespace msg_class {
using System;
using LuaFramework;
using System.Text;
using System.Collections.Generic;

/** Client to  Server*/
public class zhandui_list_c2s  : IProtocol {
	/// <summary>
	/// Two places use this value: every Data constructor copies it into msgid, so it becomes the
	/// first ushort on the wire, and GetMsgId returns it. For the c2s messages it is also the key
	/// passed to GetHttpAuth.
	/// </summary>
	public static readonly ushort MSGID = 927;

	/// <summary>
	/// This one stream is reused by every Unmarshal call on this protocol instance. Each call
	/// replaces its contents, so it holds only the latest message. The decoded Data keeps no
	/// reference to it.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream ();

	/// <summary>
	/// The payload. Its field declaration order matches the order in which Marshal writes the
	/// fields and Unmarshal reads them.
	/// </summary>
	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public Data() {
			msgid = MSGID;
			// auth is fetched at construction, keyed by this message's id. On the decode path the
			// outer Unmarshal builds Data through this constructor, so auth is then overwritten in
			// place by auth.Unmarshal.
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			}
		/// <summary>
		/// The write order here, msgid then auth, defines the wire layout. Unmarshal must read the
		/// same fields in the same order, or every later field is read from the wrong offset.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			// msgid is taken from the stream as is. It is not compared with MSGID, so a payload
			// for a different message still decodes here without complaint.
			this.msgid = os.Unmarshal_ushort();
			// auth is filled in place rather than replaced, so this needs a Data whose constructor
			// already set auth to an object.
			auth.Unmarshal(os);
			return os;
		}

		/// <summary>
		/// Each Data instance has its own encode buffer. ToBytes resets it with Clear and Init
		/// before every Marshal, so repeated calls on the same Data reuse one stream object instead
		/// of allocating a new one.
		/// </summary>
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			// The output has the form "(msgid,auth,)", with a trailing comma before the closing
			// parenthesis. auth contributes whatever its own ToString returns.
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_list_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	/// <summary>
	/// A multicast event. It is null until the first AddReciveListener call, and it becomes null
	/// again once the last listener is removed.
	/// </summary>
	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		// Adding the same delegate twice subscribes it twice, so Process would call it twice per
		// message.
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		// Removing a delegate that was never added leaves the event unchanged.
		onReciveEvent -= p;
	}

	/// <summary>
	/// All listeners are called synchronously, in subscription order, with data exactly as passed;
	/// nothing is cast or checked here. With no listener, the message is logged as an error and
	/// dropped.
	/// </summary>
	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_list_c2s no handle " );
		}
	}

	/// <summary>
	/// The explicit cast throws InvalidCastException when data is not this class's Data. A null
	/// data passes the cast and then fails at d.Marshal. Unlike Data.ToBytes, each call encodes
	/// into a newly created stream.
	/// </summary>
	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	/// <summary>
	/// A new Data is built through the default constructor, so any field that Data.Unmarshal fills
	/// in place already exists. The shared ummarshalOct is loaded with the bytes via Replace and
	/// Init before decoding.
	/// </summary>
	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Server to  Client*/
public class zhandui_list_s2c  : IProtocol {
	/// <summary>
	/// This id is the msgid that the following payload starts with.
	/// </summary>
	public static readonly ushort MSGID = 928;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		/// <summary>
		/// Holds the decoded zhandui entries in stream order.
		/// </summary>
		public List<zhandui> list;
		public Data() {
			msgid = MSGID;
			// The list starts empty because Unmarshal only appends to it. A Data decoded through
			// the outer Unmarshal therefore holds exactly the entries read from the stream.
			list = new List<zhandui>();
		}
		public Data(List<zhandui> list) {
			msgid = MSGID;
			// This stores the caller's list itself, not a copy, so later changes to that list
			// appear in what Marshal writes.
			this.list = list;
		}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			// The element count goes out as a ushort before the elements. The cast keeps only the
			// low 16 bits, so with the default unchecked context a list of 65536 entries would be
			// announced as 0.
			os.Marshal((ushort)this.list.Count);
			foreach (zhandui element in list) {
				os.Marshal(element);
			}
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			// The ushort count is widened to int and then used as a countdown.
			int count_list = os.Unmarshal_ushort();
			// Worked example: with a count of 3, the test sees 3, 2 and 1 and reads three
			// elements, then sees 0 and stops. A count of 0 reads no elements and leaves the list
			// as it was.
			while (count_list-- > 0) {
				zhandui val_list = new zhandui();
				val_list.Unmarshal(os);
				list.Add(val_list);
			}
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append('[');
			// For two entries a and b the result is "(928,[a,b,])". Each element is rendered by
			// its own ToString and followed by a comma.
			foreach (zhandui element in list) {
				builder.Append(element).Append(',');
			}
			builder.Append(']');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_list_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	/// <summary>
	/// Same dispatch as the other protocols: listeners receive the decoded Data as an object and
	/// must cast it to zhandui_list_s2c.Data themselves.
	/// </summary>
	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_list_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	/// <summary>
	/// Decoding always starts from a new, empty list, so entries from an earlier message on this
	/// protocol instance never carry over.
	/// </summary>
	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/// <summary>
/// A c2s message whose payload is msgid, auth and then one ulong roleid.
/// </summary>
public class zhandui_kick_member_c2s  : IProtocol {
	public static readonly ushort MSGID = 912;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public ulong roleid;
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			// The default constructor leaves roleid at 0. Callers using it must set roleid before
			// encoding, or 0 goes on the wire.
			roleid = 0;
			}
		public Data(ulong roleid) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.roleid = roleid;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			// roleid follows auth as an unsigned 64-bit value. Unmarshal reads it with
			// Unmarshal_ulong at the same position.
			os.Marshal(roleid);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			this.roleid = os.Unmarshal_ulong();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			// Renders as "(msgid,auth,roleid,)".
			builder.Append(roleid).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_kick_member_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_kick_member_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	/// <summary>
	/// The decode path mirrors the other c2s classes: auth comes from GetHttpAuth in the
	/// constructor and is then overwritten from the stream.
	/// </summary>
	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/// <summary>
/// A server message with no auth field: the payload is just msgid followed by a ulong roleid.
/// </summary>
public class zhandui_kick_member_s2c  : IProtocol {
	public static readonly ushort MSGID = 913;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public ulong roleid;
		public Data() {
			msgid = MSGID;
			roleid = 0;
			}
		public Data(ulong roleid) {
			msgid = MSGID;
			this.roleid = roleid;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(roleid);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			// roleid is read right after msgid. This position matches the Marshal order, since
			// there is no auth block to skip.
			this.roleid = os.Unmarshal_ulong();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			// For roleid 5, ToString gives "(913,5,)".
			builder.Append(roleid).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_kick_member_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	/// <summary>
	/// With no listener registered, the roleid in this message is discarded after the error log.
	/// </summary>
	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_kick_member_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/// <summary>
/// The payload is msgid followed by a single match_member object, encoded by its own Marshal and
/// decoded by its own Unmarshal.
/// </summary>
public class zhandui_match_add_role_s2c  : IProtocol {
	public static readonly ushort MSGID = 950;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public match_member members;
		public Data() {
			msgid = MSGID;
			// members is created here so that Unmarshal, which fills it in place, has an object to
			// write into.
			members = new match_member();
			}
		public Data(match_member members) {
			msgid = MSGID;
			// This keeps the caller's match_member reference as is; no copy is made.
			this.members = members;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(members);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			// members.Unmarshal fills the existing object in place rather than creating a new one,
			// so it relies on the constructor having set members.
			members.Unmarshal(os);
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			// members is shown through its own ToString.
			builder.Append(members).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_add_role_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_add_role_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Client to  Server*/
public class zhandui_match_answer_invite_c2s  : IProtocol {
	/// <summary>
	/// This id leads a payload of msgid, auth, answer and gamename, in that order.
	/// </summary>
	public static readonly ushort MSGID = 949;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public ushort answer; //0-拒绝 1-同意
		public string gamename; //当answer==1时，传该字段
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			answer = 0;
			// Both fields start at neutral values: answer is 0 and gamename is String.Empty.
			gamename = String.Empty;
			}
		public Data(ushort answer, string gamename) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.answer = answer;
			this.gamename = gamename;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(answer);
			// gamename is written whatever answer holds, so the field is always present on the
			// wire. Unmarshal reads it unconditionally at the same position.
			os.Marshal(gamename);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// answer is read as a ushort, which matches the width Marshal wrote. No range check is
			// applied to the value.
			this.answer = os.Unmarshal_ushort();
			this.gamename = os.Unmarshal_string();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			builder.Append(answer).Append(',');
			builder.Append(gamename).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_answer_invite_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_answer_invite_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Client to  Server*/
public class zhandui_match_c2s  : IProtocol {
	/// <summary>
	/// This id leads a payload of msgid, auth and one string, gamename.
	/// </summary>
	public static readonly ushort MSGID = 940;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public string gamename;
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			// With the default constructor, gamename is String.Empty until the caller assigns it.
			gamename = String.Empty;
			}
		public Data(string gamename) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.gamename = gamename;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(gamename);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// The string is the last field, so it is the last value read from the stream.
			this.gamename = os.Unmarshal_string();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			builder.Append(gamename).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Client to  Server*/
public class zhandui_match_chg_gamename_c2s  : IProtocol {
	/// <summary>
	/// This message has the same field layout as zhandui_match_c2s: msgid, auth, gamename. On the
	/// wire, only the msgid value tells the two apart.
	/// </summary>
	public static readonly ushort MSGID = 959;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public string gamename;
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			gamename = String.Empty;
			}
		public Data(string gamename) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.gamename = gamename;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			// gamename is written after auth, the same position Unmarshal reads it from.
			os.Marshal(gamename);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			this.gamename = os.Unmarshal_string();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			builder.Append(gamename).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_chg_gamename_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_chg_gamename_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Server to  Client*/
public class zhandui_match_chg_gamename_s2c  : IProtocol {
	/// <summary>
	/// A server message carrying a roleid and a gamename, with no auth.
	/// </summary>
	public static readonly ushort MSGID = 960;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public ulong roleid;
		public string gamename;
		public Data() {
			msgid = MSGID;
			roleid = 0;
			gamename = String.Empty;
			}
		public Data(ulong roleid, string gamename) {
			msgid = MSGID;
			this.roleid = roleid;
			this.gamename = gamename;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			// roleid comes before gamename. Unmarshal reads ulong then string in that order.
			os.Marshal(roleid);
			os.Marshal(gamename);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			this.roleid = os.Unmarshal_ulong();
			this.gamename = os.Unmarshal_string();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(roleid).Append(',');
			// Renders as "(msgid,roleid,gamename,)".
			builder.Append(gamename).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_chg_gamename_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_chg_gamename_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/// <summary>
/// The payload holds only msgid. A listener receives a Data whose sole content is that id.
/// </summary>
public class zhandui_match_dissolve_s2c  : IProtocol {
	public static readonly ushort MSGID = 957;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public Data() {
			msgid = MSGID;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			// After msgid nothing more is read, even if the stream holds further bytes.
			this.msgid = os.Unmarshal_ushort();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_dissolve_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	/// <summary>
	/// With no listener registered, this message is only logged.
	/// </summary>
	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_dissolve_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Client to  Server*/
public class zhandui_match_invite_c2s  : IProtocol {
	/// <summary>
	/// This id leads a payload of msgid, auth and one ulong, inviteroleid.
	/// </summary>
	public static readonly ushort MSGID = 946;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public ulong inviteroleid;
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			// The default constructor leaves inviteroleid at 0, which is what gets encoded unless
			// the caller sets it.
			inviteroleid = 0;
			}
		public Data(ulong inviteroleid) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.inviteroleid = inviteroleid;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(inviteroleid);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// inviteroleid is read as a ulong right after auth, matching the Marshal order.
			this.inviteroleid = os.Unmarshal_ulong();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			builder.Append(inviteroleid).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_invite_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_invite_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

public class zhandui_match_invite_s2c  : IProtocol {
	/// <summary>
	/// Another payload that consists of msgid alone. It is encoded and decoded the same way as
	/// zhandui_match_dissolve_s2c, but with a different id.
	/// </summary>
	public static readonly ushort MSGID = 947;

	private OctetsStream ummarshalOct = new OctetsStream();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public Data() {
			msgid = MSGID;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_invite_s2c() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_invite_s2c no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}

/** Client to  Server*/
public class zhandui_match_isline_c2s  : IProtocol {
	/// <summary>
	/// This id leads a payload of msgid, auth and one ushort, state.
	/// </summary>
	public static readonly ushort MSGID = 956;

	private OctetsStream ummarshalOct = new OctetsStream ();

	public class Data : IMarshal {
		public ushort msgid; //消息类型;
		public http_auth auth;
		public ushort state;
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			// state defaults to 0 in the parameterless constructor.
			state = 0;
			}
		public Data(ushort state) {
			msgid = MSGID;
			auth = NetworkManager.Instance().GetHttpAuth(msgid);
			this.state = state;
			}
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			// state is written as a ushort after auth, and Unmarshal reads it at that position
			// with Unmarshal_ushort.
			os.Marshal(state);
		 	return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			this.msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			this.state = os.Unmarshal_ushort();
			return os;
		}

		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			this._os_.Clear();
			this._os_.Init();
			Marshal(this._os_);
			return _os_ .GetBytes();
		}

		// 以下是标准生成  重载ToString方法
		public override string ToString()
		{
			var builder = new System.Text.StringBuilder();
			builder.Append('(');
			builder.Append(msgid).Append(',');
			builder.Append(auth).Append(',');
			// Renders as "(msgid,auth,state,)".
			builder.Append(state).Append(',');
			builder.Append(')');
			return builder.ToString();
		}
	}

	public zhandui_match_isline_c2s() {
		}
	public static ushort GetMsgId () { return MSGID; }

	private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener (ProtocolDelegate p) {
		onReciveEvent += p;
	}
	public void RemoveReciveListener (ProtocolDelegate p) {
		onReciveEvent -= p;
	}

	public void Process (object data) {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		} else {
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_isline_c2s no handle " );
		}
	}

	public byte[] Marshal (object data) {
		OctetsStream os = new OctetsStream ();
		Data d = (Data)data;
		d.Marshal (os);
		return os.GetBytes ();
	}

	/// <summary>
	/// As elsewhere, decoding reuses ummarshalOct and returns a new Data, so two decodes on the
	/// same instance must not overlap.
	/// </summary>
	public object Unmarshal (byte[] stream) {
		Data d = new Data ();
		ummarshalOct.Replace (stream);
		ummarshalOct.Init ();
		d.Unmarshal (ummarshalOct);
		return d;
	}

}
}
