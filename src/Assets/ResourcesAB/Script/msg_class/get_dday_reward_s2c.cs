/*
 * Encodes and decodes a message whose id is 1014 and which carries one ushort field, isreward.
 * Data writes msgid and isreward as two consecutive ushorts, and Unmarshal reads them back in the
 * same order. The outer class wraps this as byte arrays, decodes through one reused OctetsStream,
 * and gives the result to the ProtocolDelegate handlers subscribed to this instance.
 */
using System;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class {
	public class get_dday_reward_s2c : IProtocol {
		public class Data : IMarshal {
			public ushort msgid;
			public ushort isreward;
			private OctetsStream _os_ = new OctetsStream ();

			public Data() {
				msgid = 1014;
				// A freshly built Data reports 0 until Unmarshal or the caller sets another value.
				isreward = 0;
			}

			public Data(ushort isreward) {
				msgid = 1014;
				this.isreward = isreward;
			}

			/// <summary>
			/// The layout is two ushorts in fixed order; swapping these lines would swap the fields
			/// on the receiving side.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(isreward);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				isreward = os.Unmarshal_ushort();
				return os;
			}

			public byte[] ToBytes() {
				// Clears the reused buffer so each ToBytes returns only this call's bytes.
				_os_.Clear();
				_os_.Init ();
				Marshal(_os_);
				return _os_.GetBytes ();
			}

			/// <summary>
			/// The output ends each field with a comma, so isreward 1 prints as "(1014,1,)".
			/// </summary>
			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(isreward).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static readonly ushort MSGID  =  1014;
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
		/// Handlers added with AddReciveListener run in order; without any, only an error is
		/// logged.
		/// </summary>
		public void Process (object data)
		{
			if (onReciveEvent != null) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:get_dday_reward_s2c no handle ");
			}
		}

		/// <summary>
		/// Throws InvalidCastException for anything but this Data type, and builds a new stream per
		/// call.
		/// </summary>
		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream) {
			// Each call returns a new Data, and the shared ummarshalOct is reloaded with Replace
			// and Init before reading.
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init ();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	}
}
