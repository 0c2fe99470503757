/*
 * Defines the payload for message id 1 and the protocol object that turns it into bytes and back.
 * Data writes its message id, then an auth block, then each scalar. After those come the lists,
 * each as a ushort count followed by its items, interleaved with the kv, float and bool fields in
 * declaration order. Unmarshal reads the same sequence, so both methods must change together. The
 * outer class keeps a set of receive handlers, hands decoded objects to them in Process, and
 * offers Marshal and Unmarshal entry points that work on raw byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
    public class test_c2s : IProtocol
    {
        /// <summary>
        /// Identifier for this message type. Both Data constructors write the same number into
        /// msgid, so a change must be made in all three places.
        /// </summary>
        public static readonly ushort MSGID = 1;
        public class Data : IMarshal
        {
            /// <summary>
            /// Scratch stream owned by this Data instance and reused on every ToBytes call.
            /// </summary>
            private OctetsStream _os_ = new OctetsStream();
			public ushort msgid;
			/// <summary>
			/// Written right after msgid and read back into the existing object, so it must be
			/// non-null before Unmarshal runs.
			/// </summary>
			public http_auth auth;
			public sbyte t_int8;
			public byte t_uint8;
			public short t_int16;
			public ushort t_uint16;
			public int t_int32;
			public uint t_uint32;
			public long t_int64;
			public ulong t_uint64;
			public string t_string;
			public List<sbyte> t_int8_list;
			public List<byte> t_uint8_list;
			public List<short> t_int16_list;
			public List<ushort> t_uint16_list;
			public List<int> t_int32_list;
			public List<uint> t_uint32_list;
			public List<long> t_int64_list;
			public List<ulong> t_uint64_list;
			public List<string> t_string_list;
			public kv t_kv;
			public List<kv> t_kv_list;
			public float t_float;
			public List<float> t_float_list;
			public bool t_bool;
			public List<bool> t_bool_list;


            public Data()
			{
			    // msgid must be set before the next line because its value is passed to
			    // GetHttpAuth.
			    msgid = 1;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				t_int8 = 0;
				t_uint8 = 0;
				t_int16 = 0;
				t_uint16 = 0;
				t_int32 = 0;
				t_uint32 = 0;
				t_int64 = 0;
				t_uint64 = 0;
				t_string = string.Empty;
				// Lists start empty because Unmarshal appends to them rather than replacing them.
				t_int8_list = new List<sbyte>();
				t_uint8_list = new List<byte>();
				t_int16_list = new List<short>();
				t_uint16_list = new List<ushort>();
				t_int32_list = new List<int>();
				t_uint32_list = new List<uint>();
				t_int64_list = new List<long>();
				t_uint64_list = new List<ulong>();
				t_string_list = new List<string>();
				// t_kv must exist before Unmarshal, which fills it in place.
				t_kv = new kv();
				t_kv_list = new List<kv>();
				t_float = 0f;
				t_float_list = new List<float>();
				t_bool = false;
				t_bool_list = new List<bool>();


            }

			/// <summary>
			/// Takes every field except msgid and auth, which it derives the same way as the
			/// parameterless constructor. The lists and kv objects passed in are stored by
			/// reference, so later changes by the caller show up in what gets marshalled, and none
			/// of them may be null when Marshal runs.
			/// </summary>
			public Data(sbyte t_int8, byte t_uint8, short t_int16, ushort t_uint16, int t_int32, uint t_uint32, long t_int64, ulong t_uint64, string t_string, List<sbyte> t_int8_list, List<byte> t_uint8_list, List<short> t_int16_list, List<ushort> t_uint16_list, List<int> t_int32_list, List<uint> t_uint32_list, List<long> t_int64_list, List<ulong> t_uint64_list, List<string> t_string_list, kv t_kv, List<kv> t_kv_list, float t_float, List<float> t_float_list, bool t_bool, List<bool> t_bool_list)
            {
			    msgid = 1;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.t_int8 = t_int8;
				this.t_uint8 = t_uint8;
				this.t_int16 = t_int16;
				this.t_uint16 = t_uint16;
				this.t_int32 = t_int32;
				this.t_uint32 = t_uint32;
				this.t_int64 = t_int64;
				this.t_uint64 = t_uint64;
				this.t_string = t_string;
				this.t_int8_list = t_int8_list;
				this.t_uint8_list = t_uint8_list;
				this.t_int16_list = t_int16_list;
				this.t_uint16_list = t_uint16_list;
				this.t_int32_list = t_int32_list;
				this.t_uint32_list = t_uint32_list;
				this.t_int64_list = t_int64_list;
				this.t_uint64_list = t_uint64_list;
				this.t_string_list = t_string_list;
				this.t_kv = t_kv;
				this.t_kv_list = t_kv_list;
				this.t_float = t_float;
				this.t_float_list = t_float_list;
				this.t_bool = t_bool;
				this.t_bool_list = t_bool_list;
            }

		    public OctetsStream Marshal(OctetsStream os)
			{
			    // Fixed part of the wire form: msgid first, then auth, then the scalars from
			    // t_int8 to t_string in declaration order.
			    os.Marshal((ushort)msgid)
				.Marshal((IMarshal)auth)
				.Marshal((sbyte)t_int8)
				.Marshal((byte)t_uint8)
				.Marshal((short)t_int16)
				.Marshal((ushort)t_uint16)
				.Marshal((int)t_int32)
				.Marshal((uint)t_uint32)
				.Marshal((long)t_int64)
				.Marshal((ulong)t_uint64)
				.Marshal((string)t_string);
			    // Each list goes out as a ushort count, then its items. The count field holds 0 to
			    // 65535, and an empty list writes only a zero count.
			    os.Marshal((ushort)t_int8_list.Count);
			    foreach(sbyte v in t_int8_list)
			    {
			        os.Marshal((sbyte)v);
			    }
			    os.Marshal((ushort)t_uint8_list.Count);
			    foreach(byte v in t_uint8_list)
			    {
			        os.Marshal((byte)v);
			    }
			    os.Marshal((ushort)t_int16_list.Count);
			    foreach(short v in t_int16_list)
			    {
			        os.Marshal((short)v);
			    }
			    os.Marshal((ushort)t_uint16_list.Count);
			    foreach(ushort v in t_uint16_list)
			    {
			        os.Marshal((ushort)v);
			    }
			    os.Marshal((ushort)t_int32_list.Count);
			    foreach(int v in t_int32_list)
			    {
			        os.Marshal((int)v);
			    }
			    os.Marshal((ushort)t_uint32_list.Count);
			    foreach(uint v in t_uint32_list)
			    {
			        os.Marshal((uint)v);
			    }
			    os.Marshal((ushort)t_int64_list.Count);
			    foreach(long v in t_int64_list)
			    {
			        os.Marshal((long)v);
			    }
			    os.Marshal((ushort)t_uint64_list.Count);
			    foreach(ulong v in t_uint64_list)
			    {
			        os.Marshal((ulong)v);
			    }
			    os.Marshal((ushort)t_string_list.Count);
			    foreach(string v in t_string_list)
			    {
			        os.Marshal((string)v);
			    }
			    // The single kv is written before the kv list, matching the read order in
			    // Unmarshal.
			    os.Marshal((IMarshal)t_kv);
			    os.Marshal((ushort)t_kv_list.Count);
			    foreach(kv v in t_kv_list)
			    {
			        os.Marshal((IMarshal)v);
			    }
			    // float and bool each precede their own list, the same order Unmarshal reads them
			    // in.
			    os.Marshal((float)t_float);
			    os.Marshal((ushort)t_float_list.Count);
			    foreach(float v in t_float_list)
			    {
			        os.Marshal((float)v);
			    }
			    os.Marshal((bool)t_bool);
			    os.Marshal((ushort)t_bool_list.Count);
			    foreach(bool v in t_bool_list)
			    {
			        os.Marshal((bool)v);
			    }

				return os;
			}

			/// <summary>
			/// Reads fields in exactly the order Marshal wrote them. Each read continues where the
			/// previous one stopped, so a mismatch in order or type misreads every value after it.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
			    // Overwrites the id set by the constructor with whatever id the stream holds.
			    msgid = os.Unmarshal_ushort();
			    // Fills the auth object created by the constructor instead of allocating a new
			    // one.
			    auth.Unmarshal(os);
			    t_int8 = os.Unmarshal_sbyte();
			    t_uint8 = os.Unmarshal_byte();
			    t_int16 = os.Unmarshal_short();
			    t_uint16 = os.Unmarshal_ushort();
			    t_int32 = os.Unmarshal_int();
			    t_uint32 = os.Unmarshal_uint();
			    t_int64 = os.Unmarshal_long();
			    t_uint64 = os.Unmarshal_ulong();
			    t_string = os.Unmarshal_string();
			    {
			        // The count prefix is read as a ushort, and the post-decrement loop runs
			        // exactly that many times: a prefix of 3 reads three sbytes, and 0 reads none.
			        // Items are appended, so a Data unmarshalled twice accumulates entries.
			        int t_int8_listLen = (int)os.Unmarshal_ushort();
			        while(t_int8_listLen-- > 0)
			        {
		                sbyte v = os.Unmarshal_sbyte();
			            t_int8_list.Add(v);
			        }
			    }
			    {
			        int t_uint8_listLen = (int)os.Unmarshal_ushort();
			        while(t_uint8_listLen-- > 0)
			        {
		                byte v = os.Unmarshal_byte();
			            t_uint8_list.Add(v);
			        }
			    }
			    {
			        int t_int16_listLen = (int)os.Unmarshal_ushort();
			        while(t_int16_listLen-- > 0)
			        {
		                short v = os.Unmarshal_short();
			            t_int16_list.Add(v);
			        }
			    }
			    {
			        int t_uint16_listLen = (int)os.Unmarshal_ushort();
			        while(t_uint16_listLen-- > 0)
			        {
		                ushort v = os.Unmarshal_ushort();
			            t_uint16_list.Add(v);
			        }
			    }
			    {
			        int t_int32_listLen = (int)os.Unmarshal_ushort();
			        while(t_int32_listLen-- > 0)
			        {
		                int v = os.Unmarshal_int();
			            t_int32_list.Add(v);
			        }
			    }
			    {
			        int t_uint32_listLen = (int)os.Unmarshal_ushort();
			        while(t_uint32_listLen-- > 0)
			        {
		                uint v = os.Unmarshal_uint();
			            t_uint32_list.Add(v);
			        }
			    }
			    {
			        int t_int64_listLen = (int)os.Unmarshal_ushort();
			        while(t_int64_listLen-- > 0)
			        {
		                long v = os.Unmarshal_long();
			            t_int64_list.Add(v);
			        }
			    }
			    {
			        int t_uint64_listLen = (int)os.Unmarshal_ushort();
			        while(t_uint64_listLen-- > 0)
			        {
		                ulong v = os.Unmarshal_ulong();
			            t_uint64_list.Add(v);
			        }
			    }
			    {
			        int t_string_listLen = (int)os.Unmarshal_ushort();
			        while(t_string_listLen-- > 0)
			        {
		                string v = os.Unmarshal_string();
			            t_string_list.Add(v);
			        }
			    }
			    // Read in place, so t_kv must not be null; the parameterized constructor accepts
			    // whatever reference it is given.
			    t_kv.Unmarshal(os);
			    {
			        int t_kv_listLen = (int)os.Unmarshal_ushort();
			        while(t_kv_listLen-- > 0)
			        {
		                // A fresh kv per element, so each list entry is a distinct object.
		                kv v = new kv();
			            v.Unmarshal(os);
			            t_kv_list.Add(v);
			        }
			    }
			    t_float = os.Unmarshal_float();
			    {
			        int t_float_listLen = (int)os.Unmarshal_ushort();
			        while(t_float_listLen-- > 0)
			        {
		                float v = os.Unmarshal_float();
			            t_float_list.Add(v);
			        }
			    }
			    t_bool = os.Unmarshal_bool();
			    {
			        int t_bool_listLen = (int)os.Unmarshal_ushort();
			        while(t_bool_listLen-- > 0)
			        {
		                bool v = os.Unmarshal_bool();
			            t_bool_list.Add(v);
			        }
			    }

                return os;
			}

			/// <summary>
			/// Produces the wire bytes using this instance's stream, calling Clear and Init before
			/// writing each time. The outer class's Marshal builds a new stream per call instead.
			/// </summary>
			public byte[] ToBytes()
			{
			    _os_.Clear();
                _os_.Init();
			    Marshal(_os_);
                return _os_.GetBytes();
			}

			/// <summary>
			/// Debug text: fields are comma-separated inside parentheses, and each list sits in
			/// brackets with a comma after every item. For example, t_int8_list holding 1 and 2
			/// appears as [1,2,], and an empty list appears as [].
			/// </summary>
			public override string ToString()
			{
			    StringBuilder sb = new StringBuilder();
			    sb.Append('(');
			    sb.Append(msgid).Append(',');
			    sb.Append(auth).Append(',');
			    sb.Append(t_int8).Append(',');
			    sb.Append(t_uint8).Append(',');
			    sb.Append(t_int16).Append(',');
			    sb.Append(t_uint16).Append(',');
			    sb.Append(t_int32).Append(',');
			    sb.Append(t_uint32).Append(',');
			    sb.Append(t_int64).Append(',');
			    sb.Append(t_uint64).Append(',');
			    sb.Append(t_string).Append(',');
			    sb.Append('[');
			    foreach(sbyte v in t_int8_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(byte v in t_uint8_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(short v in t_int16_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(ushort v in t_uint16_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(int v in t_int32_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(uint v in t_uint32_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(long v in t_int64_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(ulong v in t_uint64_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append('[');
			    foreach(string v in t_string_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append(t_kv).Append(',');
			    sb.Append('[');
			    foreach(kv v in t_kv_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append(t_float).Append(',');
			    sb.Append('[');
			    foreach(float v in t_float_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append(t_bool).Append(',');
			    sb.Append('[');
			    foreach(bool v in t_bool_list)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append(')');
			    return sb.ToString();
			}
        }

        //静态方法
		public static ushort GetMsgId()
		{
        	return MSGID;
		}

		//Process type message
        private event ProtocolDelegate onReciveEvent;
		/// <summary>
		/// Handlers are combined with +=. Adding the same delegate twice makes it run twice per
		/// message, and -= removes one occurrence.
		/// </summary>
		public void AddReciveListener(ProtocolDelegate p)
		{
		    onReciveEvent += p;
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
		    onReciveEvent -= p;
		}

        /// <summary>
        /// Invokes every registered handler with the decoded object. With no handler, the object is
        /// dropped and an error is logged.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:test_c2s no handle ");
            }
        }

        /// <summary>
        /// data must be a test_c2s.Data, otherwise the cast throws InvalidCastException.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream _os_ = new OctetsStream();
            ((Data)data).Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// One stream per protocol object, refilled by every Unmarshal call.
        /// </summary>
        OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
			// A new Data each time gives empty lists, so appending in Data.Unmarshal starts from
			// nothing. Its constructor also fetches an auth object, which Data.Unmarshal then
			// fills from the stream.
			var data = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
            return data;
        }
    }
}
