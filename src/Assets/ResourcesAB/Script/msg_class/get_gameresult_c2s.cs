/*
 * Encodes and decodes a message whose id is 219 and whose only payload is an http_auth value. Data
 * obtains its auth from NetworkManager using the id, then writes or reads msgid followed by auth.
 * The outer class wraps this as byte arrays, decoding through a reused OctetsStream. It forwards
 * decoded objects to the ProtocolDelegate handlers registered on it.
 */
using System;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class {
	public class get_gameresult_c2s : IProtocol {
		public class Data : IMarshal {
			public ushort msgid;
			public http_auth auth;
			private OctetsStream _os_ = new OctetsStream ();

			public Data() {
				msgid = 219;
				// The assignment order matters, since msgid is passed to GetHttpAuth.
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
			}

			/// <summary>
			/// The write order here, the ushort id and then auth, must match the read order in
			/// Unmarshal.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Fills the auth instance created in the constructor, replacing its values with
				// the stream's.
				auth.Unmarshal(os);
				return os;
			}

			public byte[] ToBytes() {
				// The buffer is shared by every ToBytes call on this instance, so it is cleared
				// and reinitialized first.
				_os_.Clear();
				_os_.Init ();
				Marshal(_os_);
				return _os_.GetBytes ();
			}

			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static readonly ushort MSGID  =  219;
		ProtocolDelegate onReciveEvent;
		OctetsStream ummarshalOct = new OctetsStream();

		public static ushort GetMsgId() {
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// All subscribed handlers receive the data in order; with none, only an error is logged.
		/// </summary>
		public void Process (object data)
		{
			if (onReciveEvent != null) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:get_gameresult_c2s no handle ");
			}
		}

		/// <summary>
		/// The cast throws InvalidCastException when data is not this Data type.
		/// </summary>
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream) {
			// The constructor's GetHttpAuth result is replaced once the stream is read.
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init ();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	}
}
