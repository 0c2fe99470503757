/*
 * Defines moneywar_time, a four-field record that writes itself to and reads itself from an
 * OctetsStream. It also defines moneywar_time_c2s, a protocol handler for message 631 whose
 * payload carries only the message id and an auth block. Outgoing data goes through Data.Marshal
 * into a new stream. Incoming bytes are loaded into the handler's reused stream and read back into
 * a new Data, which is then passed to the handler's registered listeners. In each type, the field
 * order in Marshal must match Unmarshal exactly.
 */
using System;
using System.Text;
using LuaFramework;

namespace msg_class {
	public class moneywar_time : IMarshal {
		public ushort roomtype;
		public ushort athleticsid;
		public uint starttime;
		public uint endtime;
		public moneywar_time() {
			roomtype = 0;
			athleticsid = 0;
			starttime = 0;
			endtime = 0;
		}
		public moneywar_time(ushort roomtype, ushort athleticsid, uint starttime, uint endtime) {
			this.roomtype = roomtype;
			this.athleticsid = athleticsid;
			this.starttime = starttime;
			this.endtime = endtime;
		}
		/// <summary>
		/// Writes the two ushort fields before the two uint fields. Unmarshal reads them back in
		/// this same order, so reordering either side shifts every later field.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(roomtype);
			os.Marshal(athleticsid);
			os.Marshal(starttime);
			os.Marshal(endtime);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os) {
			roomtype = os.Unmarshal_ushort();
			athleticsid = os.Unmarshal_ushort();
			starttime = os.Unmarshal_uint();
			endtime = os.Unmarshal_uint();
			return os;
		}	
		private OctetsStream _os_ = new OctetsStream();
		/// <summary>
		/// Reuses the instance's own stream, clearing and reinitialising it before each encode so
		/// bytes from an earlier call are not carried over. Calls on one instance must not overlap.
		/// </summary>
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}
	
		/// <summary>
		/// Joins the fields with commas and leaves a trailing comma. For example, roomtype 1,
		/// athleticsid 2, starttime 10 and endtime 20 give (1,2,10,20,).
		/// </summary>
		public override string ToString() {
			StringBuilder __stringbuilder__ = new StringBuilder();
			__stringbuilder__.Append('(');
			__stringbuilder__.Append(roomtype).Append(',');
			__stringbuilder__.Append(athleticsid).Append(',');
			__stringbuilder__.Append(starttime).Append(',');
			__stringbuilder__.Append(endtime).Append(',');
			__stringbuilder__.Append(')');
			return __stringbuilder__.ToString();
		}
	} // class
	public class moneywar_time_c2s : IProtocol
	{
		public static readonly ushort MSGID = 631;
		private OctetsStream ummarshalOct = new OctetsStream();
		public static ushort GetMsgId() {
			return MSGID;
		}

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener(ProtocolDelegate p) {
			onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p) {
			onReciveEvent -= p;
		}

		/// <summary>
		/// Hands the decoded object to every registered listener. With none registered, the object
		/// goes nowhere and only an error is logged.
		/// </summary>
		public void Process(System.Object data) {
			if (null != onReciveEvent) {
				onReciveEvent(data);
			}else
			{
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:moneywar_time_c2s no handle ");
			}
		}

		public byte[] Marshal(System.Object data) {
			OctetsStream os = new OctetsStream();
			((Data) data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Uses one stream per handler for decoding. It loads the bytes with Replace and calls Init
		/// before reading, then returns a new Data on each call.
		/// </summary>
		public System.Object Unmarshal(byte[] stream) {
			Data data = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}
		
		public class Data : IMarshal {
			public ushort msgid;
			public http_auth auth;
			/// <summary>
			/// The receive path also builds Data through this constructor, so an auth block is
			/// fetched for 631 here and then filled in place by Unmarshal.
			/// </summary>
			public Data() {
				msgid = 631;
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
			}

			public OctetsStream Marshal(OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os) {
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				return os;
			}

			private OctetsStream _os_ = new OctetsStream();
			public byte[] ToBytes() {
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			
			public override string ToString() {
				StringBuilder __stringbuilder__ = new StringBuilder();
				__stringbuilder__.Append('(');
				__stringbuilder__.Append(msgid).Append(',');
				__stringbuilder__.Append(auth).Append(',');
				__stringbuilder__.Append(')');
				return __stringbuilder__.ToString();
			}
		}// Data
	}// Class moneywar_time_c2s
} // namespace
