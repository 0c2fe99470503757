/*
 * Encodes and decodes a message whose id is 224 and whose payload is a list of gradescore records.
 * Data writes the id, a ushort count, then each record. Unmarshal reads the count and decodes that
 * many records into results, appending each one. The outer class turns Data into bytes and
 * rebuilds it from bytes through a reused OctetsStream, and Process forwards decoded objects to
 * the subscribed ProtocolDelegate handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class {
	public class get_grade_score_s2c : IProtocol {
		public class Data : IMarshal {
			public ushort msgid;
			public List<gradescore> results;
			private OctetsStream _os_ = new OctetsStream ();

			public Data() {
				msgid = 224;
				results = new List<gradescore>();
			}

			/// <summary>
			/// Holds the caller's list object itself, so later changes to that list change the next
			/// Marshal output.
			/// </summary>
			public Data(List<gradescore> results) {
				msgid = 224;
				this.results = results;
			}

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				// The count is written as a ushort, so the layout allows at most 65535 records.
				os.Marshal((ushort)results.Count);
				foreach (gradescore _element_ in results ) {
					os.Marshal(_element_);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				// Counts down from the size that was read. A size of 0 leaves results untouched,
				// and a size of 3 runs the loop with 3, 2 and 1, decoding three records.
				for (ushort _size_ = os.Unmarshal_ushort(); _size_ > 0; _size_--) {
					gradescore tmp = new gradescore();
					tmp.Unmarshal(os);
					// Appends rather than replacing, so existing entries remain ahead of the
					// decoded ones.
					results.Add(tmp);
				}
				return os;
			}

			public byte[] ToBytes() {
				// Clears this instance's reused buffer so each call's bytes stand alone.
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
				// Each record is followed by a comma, so two records print as "(224,[a,b,],)".
				foreach (gradescore it in results) {
					sb.Append(it).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static readonly ushort MSGID  =  224;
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
		/// Handlers run in subscription order; with none registered, only an error is logged.
		/// </summary>
		public void Process (object data) {
			if (onReciveEvent != null) {
				onReciveEvent(data);
			} else {
				UnityEngine.Debug.LogError ("!!!!!!!! error: s2c  msgname:get_grade_score_s2c no handle ");
			}
		}

		public byte[] Marshal(object data) {
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// A new Data, with its own empty list, is built on each call; only ummarshalOct is shared.
		/// </summary>
		public object Unmarshal(byte[] stream) {
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
	}
}
