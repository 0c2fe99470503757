/*
 * Encodes and decodes a message whose id is 804 and whose payload is a list of config records.
 * Data writes the id, then a ushort element count, then each record. Unmarshal reads the same
 * layout back and appends the records to its list. The outer class turns Data into bytes and
 * rebuilds Data from bytes through a reused OctetsStream. Process hands decoded objects to the
 * subscribed ProtocolDelegate handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class {
	public class get_config_s2c : IProtocol {
		public class Data : IMarshal {
			public ushort msgid;
			public List<config> data;
			private OctetsStream _os_ = new OctetsStream ();

			public Data() {
				msgid = 804;
				data = new List<config>();
			}

			/// <summary>
			/// Keeps the caller's list object itself, so later changes to that list appear in the
			/// next Marshal.
			/// </summary>
			public Data(List<config> data) {
				msgid = 804;
				this.data = data;
			}

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// The count is cast to ushort, so this layout can describe at most 65535 elements.
				os.Marshal((ushort)data.Count);
				foreach (config _element_ in data ) {
					os.Marshal(_element_);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Counts down from the size read off the stream. A size of 0 skips the loop, and a
				// size of 3 runs it with 3, 2 and 1, reading three records.
				for (ushort _size_ = os.Unmarshal_ushort(); _size_ > 0; _size_--) {
					config tmp = new config();
					tmp.Unmarshal(os);
					// Appends rather than replacing, so any elements already in the list stay in
					// front of the decoded ones.
					data.Add(tmp);
				}
				return os;
			}

			public byte[] ToBytes() {
				// Clears this instance's reused buffer so bytes from an earlier ToBytes call are
				// not repeated.
				_os_.Clear();
				_os_.Init ();
				Marshal(_os_);
				return _os_.GetBytes ();
			}

			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				// Each element is followed by a comma, so two records print as "(804,[a,b,],)".
				foreach (config it in data) {
					sb.Append(it).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static readonly ushort MSGID  =  804;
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
		/// With no subscriber, the decoded list is dropped and only an error is logged.
		/// </summary>
		public void Process (object data)
		{
			if (onReciveEvent != null) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:get_config_s2c no handle ");
			}
		}

		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Each call returns a fresh Data with an empty list. Only the decode stream is shared
		/// between calls.
		/// </summary>
		public object Unmarshal(byte[] stream) {
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init ();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	}
}
