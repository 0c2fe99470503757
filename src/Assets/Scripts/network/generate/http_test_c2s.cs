/*
 * Encodes one test message into bytes and decodes it back, then hands decoded messages to
 * registered listeners. The message carries one field of each supported scalar, string, list, kv,
 * float and bool type. The outer class is the handler: Marshal writes a Data into a new
 * OctetsStream, Unmarshal decodes bytes into a new Data through a stream the handler keeps and
 * reuses, and Process passes a decoded object to the subscribed delegates. Data owns the field
 * layout. Its Marshal and Unmarshal walk the fields in the same fixed order, and that order is the
 * whole wire format, since no field names or tags are written.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
	public class http_test_c2s : IProtocol
	{
		/// <summary>
		/// Both Data constructors stamp this identifier into msgid, where it is written first on
		/// the wire; it is also the key given to GetHttpAuth.
		/// </summary>
		public static readonly ushort MSGID = 3;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		/// <summary>
		/// Multicast delegate that is null until the first listener is added and becomes null again
		/// once the last one is removed, which is the case Process checks for.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;

		/// <summary>
		/// A single stream per handler instance, refilled on every Unmarshal call, so each decode
		/// through this handler reads from the same object.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();

		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p; 
		}
		/// <summary>
		/// Removing a delegate that was never added leaves the event unchanged.
		/// </summary>
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Calls every subscribed listener with the decoded object, in subscription order; with no
		/// subscriber the message is only logged as an error and goes no further.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
			{
				onReciveEvent(data);
			}else
			{
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:http_test_c2s no handle ");
			}

		}

		/// <summary>
		/// Allocates a new stream on each call, unlike Data.ToBytes, which reuses its own; the cast
		/// throws InvalidCastException if data is not this class's Data.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// A new Data is created first so every list starts empty before items are appended to it.
		/// Replace loads the bytes into the reused stream, and Init is called on it before the
		/// first read. The return value of Data.Unmarshal is ignored, and the filled Data is
		/// returned as object.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data=new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

		/// <summary>
		/// Marshal and Unmarshal must list the fields in identical order with identical types;
		/// after the first mismatch, every later field is read from the wrong bytes.
		/// </summary>
		public class Data : IMarshal
		{
			/// <summary>
			/// Starts each number at zero and the string as empty, and creates every list and the
			/// kv empty, so Marshal can run at once without hitting a null list.
			/// </summary>
			public Data()
			{
				msgid = http_test_c2s.MSGID;
				// auth is fetched at construction for this message's msgid; Unmarshal later reads
				// into this same object rather than replacing it.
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

				t_int8_list = new List<sbyte>();
				t_uint8_list = new List<byte>();
				t_int16_list = new List<short>();
				t_uint16_list = new List<ushort>();
				t_int32_list = new List<int>();
				t_uint32_list = new List<uint>();
				t_int64_list = new List<long>();
				t_uint64_list = new List<ulong>();
				t_string_list = new List<string>();

				t_kv = new kv();
				t_kv_list = new List<kv>();

				t_float = 0;
				t_float_list = new List<float>();

				t_bool = false;
				t_bool_list = new List<bool>();


			}
			/// <summary>
			/// Keeps the given lists and kv by reference, so later changes by the caller show up in
			/// what Marshal writes; a null list makes Marshal throw when it reads Count.
			/// </summary>
			public Data
			(
				sbyte t_int8,
				byte t_uint8,
				short t_int16,
				ushort t_uint16,
				int t_int32,
				uint t_uint32,
				long t_int64,
				ulong t_uint64,

				string t_string,

				List<sbyte> t_int8_list,
				List<byte> t_uint8_list,
				List<short> t_int16_list,
				List<ushort> t_uint16_list,
				List<int> t_int32_list,
				List<uint> t_uint32_list,
				List<long> t_int64_list,
				List<ulong> t_uint64_list,
				List<string> t_string_list,

				kv t_kv,
				List<kv> t_kv_list,

				float t_float,
				List<float> t_float_list,

				bool t_bool,
				List<bool> t_bool_list

			)
			{
				msgid = http_test_c2s.MSGID;
				auth =LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);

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
			public ushort msgid;//(消息模板ID)
			public http_auth auth;//(安全验证)
			public sbyte t_int8;//(测试字段-int8)
			public byte t_uint8;//(测试字段-uint8)
			public short t_int16;//(测试字段-int16)
			public ushort t_uint16;//(测试字段-uint16)
			public int t_int32;//(测试字段-int32)
			public uint t_uint32;//(测试字段-uint32)
			public long t_int64;//(测试字段-int64)
			public ulong t_uint64;//(测试字段-uint64)

			public string t_string;//(测试字段-字符串)

			public List<sbyte> t_int8_list;//(测试字段-int8列表)
			public List<byte> t_uint8_list;//(测试字段-uint8列表)
			public List<short> t_int16_list;//(测试字段-int16列表)
			public List<ushort> t_uint16_list;//(测试字段-uint16列表)
			public List<int> t_int32_list;//(测试字段-int32列表)
			public List<uint> t_uint32_list;//(测试字段-uint32列表)
			public List<long> t_int64_list;//(测试字段-int64列表)
			public List<ulong> t_uint64_list;//(测试字段-uint64列表)
			public List<string> t_string_list;//(测试字段-string列表)

			public kv t_kv;//(测试字段-结构体kv)
			public List<kv> t_kv_list;//(测试字段-结构体列表)

			public float t_float;
			public List<float> t_float_list;

			public bool t_bool;
			public List<bool> t_bool_list;


			/// <summary>
			/// Scratch stream used only by ToBytes; Clear and Init are called on it before each
			/// use.
			/// </summary>
			private OctetsStream _os_ = new OctetsStream();

			/// <summary>
			/// Writes the fields in declaration order, and each list as a 16-bit count followed by
			/// its items. A list must therefore hold at most 65535 items for the count to match
			/// what Unmarshal reads. Example: t_int8_list {5, -1} is written as count 2, then 5,
			/// then -1. The same stream is returned so calls can be chained.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);//(消息模板ID)
				os.Marshal(auth);//(安全验证)
				os.Marshal(t_int8);//(测试字段-int8)
				os.Marshal(t_uint8);//(测试字段-uint8)
				os.Marshal(t_int16);//(测试字段-int16)
				os.Marshal(t_uint16);//(测试字段-uint16)
				os.Marshal(t_int32);//(测试字段-int32)
				os.Marshal(t_uint32);//(测试字段-uint32)
				os.Marshal(t_int64);//(测试字段-int64)
				os.Marshal(t_uint64);//(测试字段-uint64)
				os.Marshal(t_string);//(测试字段-字符串)

				os.Marshal((UInt16)t_int8_list.Count);//(测试字段-int8列表)
				foreach (var i in t_int8_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_uint8_list.Count);//(测试字段-uint8列表)
				foreach (var i in t_uint8_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_int16_list.Count);//(测试字段-int16列表)
				foreach (var i in t_int16_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_uint16_list.Count);//(测试字段-uint16列表)
				foreach (var i in t_uint16_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_int32_list.Count);//(测试字段-int32列表)
				foreach (var i in t_int32_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_uint32_list.Count);//(测试字段-uint32列表)
				foreach (var i in t_uint32_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_int64_list.Count);//(测试字段-int64列表)
				foreach (var i in t_int64_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_uint64_list.Count);//(测试字段-uint64列表)
				foreach (var i in t_uint64_list)
				{
					os.Marshal(i);
				}
				os.Marshal((UInt16)t_string_list.Count);//(测试字段-string列表)
				foreach (var i in t_string_list)
				{
					os.Marshal(i);
				}

				// The kv is written whole with no count before it, unlike the lists; Unmarshal
				// reads it back into the existing t_kv.
				os.Marshal(t_kv);
				os.Marshal((UInt16)t_kv_list.Count);//(测试字段-结构体列表)
				foreach (var k in t_kv_list)
				{
					os.Marshal(k);
				}
				os.Marshal(t_float);
				os.Marshal((UInt16)t_float_list.Count);
				foreach (var k in t_float_list)
				{
					os.Marshal(k);
				}
				os.Marshal(t_bool);
				os.Marshal((UInt16)t_bool_list.Count);
				foreach (var k in t_bool_list)
				{
					os.Marshal(k);
				}

				return os;
			}

			/// <summary>
			/// Reads in exactly Marshal's order. auth and t_kv are filled in place rather than
			/// created here, so they must be non-null when this runs. List items are appended, so
			/// the lists must start empty; a Data from the parameterless constructor satisfies
			/// this.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();//(消息模板ID)
				auth.Unmarshal(os);//(安全验证)
				t_int8 = os.Unmarshal_sbyte();//(测试字段-int8)
				t_uint8 = os.Unmarshal_byte();//(测试字段-uint8)
				t_int16 = os.Unmarshal_short();//(测试字段-int16)
				t_uint16 = os.Unmarshal_ushort();//(测试字段-uint16)
				t_int32 = os.Unmarshal_int();//(测试字段-int32)
				t_uint32 = os.Unmarshal_uint();//(测试字段-uint32)
				t_int64 = os.Unmarshal_long();//(测试字段-int64)
				t_uint64 = os.Unmarshal_ulong();//(测试字段-uint64)
				t_string = os.Unmarshal_string();//(测试字段-字符串)

				UInt16 t_int8_list_count=os.Unmarshal_ushort();//(测试字段-int8列表)
				// The post-decrement runs the body exactly count times. For a count of 3 the test
				// sees 3, 2 and 1 as true and stops at 0; a count of 0 adds nothing.
				while (t_int8_list_count-- > 0)
				{
					sbyte item = os.Unmarshal_sbyte();
					t_int8_list.Add(item);
				}
				UInt16 t_uint8_list_count=os.Unmarshal_ushort();//(测试字段-uint8列表)
				while (t_uint8_list_count-- > 0)
				{
					byte item = os.Unmarshal_byte();
					t_uint8_list.Add(item);
				}
				UInt16 t_int16_list_count=os.Unmarshal_ushort();//(测试字段-int16列表)
				while (t_int16_list_count-- > 0)
				{
					short item = os.Unmarshal_short();
					t_int16_list.Add(item);
				}
				UInt16 t_uint16_list_count=os.Unmarshal_ushort();//(测试字段-uint16列表)
				while (t_uint16_list_count-- > 0)
				{
					ushort item = os.Unmarshal_ushort();
					t_uint16_list.Add(item);
				}
				UInt16 t_int32_list_count=os.Unmarshal_ushort();//(测试字段-int32列表)
				while (t_int32_list_count-- > 0)
				{
					int item = os.Unmarshal_int();
					t_int32_list.Add(item);
				}
				UInt16 t_uint32_list_count=os.Unmarshal_ushort();//(测试字段-uint32列表)
				while (t_uint32_list_count-- > 0)
				{
					uint item = os.Unmarshal_uint();
					t_uint32_list.Add(item);
				}
				UInt16 t_int64_list_count=os.Unmarshal_ushort();//(测试字段-int64列表)
				while (t_int64_list_count-- > 0)
				{
					long item = os.Unmarshal_long();
					t_int64_list.Add(item);
				}
				UInt16 t_uint64_list_count=os.Unmarshal_ushort();//(测试字段-uint64列表)
				while (t_uint64_list_count-- > 0)
				{
					ulong item = os.Unmarshal_ulong();
					t_uint64_list.Add(item);
				}
				UInt16 t_string_list_count=os.Unmarshal_ushort();//(测试字段-string列表)
				while (t_string_list_count-- > 0)
				{
					string item = os.Unmarshal_string();
					t_string_list.Add(item);
				}

				t_kv.Unmarshal(os);
				UInt16 t_kv_list_count=os.Unmarshal_ushort();//(测试字段-结构体列表)
				while (t_kv_list_count-- > 0)
				{
					// Each entry needs its own kv because the list stores references; reusing one
					// instance would leave every entry pointing at the last one read.
					kv k = new kv();
					k.Unmarshal(os);
					t_kv_list.Add(k);
				}
				t_float = os.Unmarshal_float();

				UInt16 t_float_list_count = os.Unmarshal_ushort();
				while (t_float_list_count-- > 0)
				{
					float k = os.Unmarshal_float();
					t_float_list.Add(k);
				}
				t_bool = os.Unmarshal_bool();

				UInt16 t_bool_list_count = os.Unmarshal_ushort();
				while (t_bool_list_count-- > 0)
				{
					bool k = os.Unmarshal_bool();
					t_bool_list.Add(k);
				}
				return os;
			}

			/// <summary>
			/// Produces the same field layout as the handler's Marshal, but through this Data's
			/// reused stream.
			/// </summary>
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// Builds debug text in which each scalar is followed by a comma, and each list sits in
			/// brackets with a comma after every item and none after the closing bracket. Example:
			/// the list {1, 2} prints as [1,2,], followed directly by the next list's opening
			/// bracket.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');
				// auth and the kv values print through their own ToString, which
				// StringBuilder.Append(object) calls; a null value appends nothing.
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
				foreach (var i in t_int8_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_uint8_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_int16_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_uint16_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_int32_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_uint32_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_int64_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_uint64_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				foreach (var i in t_string_list)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');

				sb.Append(t_kv).Append(',');
				sb.Append('[');
				foreach (var k in t_kv_list)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');

				sb.Append(t_float).Append(',');
				sb.Append('[');
				foreach (var k in t_float_list)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');

				sb.Append(t_bool).Append(',');
				sb.Append('[');
				foreach (var k in t_bool_list)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');
				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  http_test_c2s


}//namespace msg_class
