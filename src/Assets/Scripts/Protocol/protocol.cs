/*
 * Encodes and decodes six room-join, room-leave and like messages, each as an IProtocol class
 * paired with a nested Data payload. Each Data writes its fields to an OctetsStream in declaration
 * order, starting with its ushort msgid, and reads them back in that same order, so the field
 * order is the wire format. The outer class's Marshal(object) casts to its own Data and returns
 * the stream bytes. Unmarshal(byte[]) refills a reused stream and decodes a fresh Data. Process
 * hands a decoded object to the subscribed listeners, or logs an error when there are none. The kv
 * type carries one typed value whose type is chosen by the numeric range of its key, and
 * join_room_c2s sends a list of kv as extra fields.
 */
using msg_class;
using System.Collections.Generic;
using System;
using UnityEngine;
using LuaFramework;
using RoomInfo;

namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 2301. Its Data carries player, room and game identifiers
	/// plus a variable-length list of kv extras.
	/// </summary>
	public class join_room_c2s : IProtocol
	{
		/// <summary>
		/// Matches the msgid that Data's constructors set, and GetMsgId exposes it without needing
		/// an instance.
		/// </summary>
		public static readonly ushort MSGID = 2301;

		/// <summary>
		/// Multicast listeners managed by AddReciveListener and RemoveReciveListener. It is null
		/// while no listener is subscribed, which is the case Process checks.
		/// </summary>
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public ulong playerid;
			public byte roomtype;
			public ushort servergateid;
			public string joinroomkey;
			public string gamename;
			public ushort athleticsid;
			/// <summary>
			/// Extra key/value entries, serialized after the fixed fields as a ushort count
			/// followed by each kv record.
			/// </summary>
			public System.Collections.Generic.List<kv> addition;

			/// <summary>
			/// Scratch stream owned by this Data instance and reused by every ToBytes call.
			/// </summary>
			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 2301;
				this.playerid = 0;
				this.roomtype = 0;
				this.servergateid = 0;
				this.joinroomkey = string.Empty;
				this.gamename = string.Empty;
				this.athleticsid = 0;
				// Starts empty so that Unmarshal can append decoded entries, and so that Marshal
				// writes a count of 0 when nothing has been added.
				this.addition = new System.Collections.Generic.List<kv>();
			}
			/// <summary>
			/// Sets every payload field from the arguments, while msgid stays fixed at 2301.
			/// </summary>
			public Data(ulong playerid, byte roomtype, ushort servergateid, string joinroomkey, string gamename, ushort athleticsid, System.Collections.Generic.List<kv> addition)
			{
				this.msgid = 2301;
				this.playerid = playerid;
				this.roomtype = roomtype;
				this.servergateid = servergateid;
				this.joinroomkey = joinroomkey;
				this.gamename = gamename;
				this.athleticsid = athleticsid;
				// The list is stored by reference, not copied, so later changes by the caller show
				// up in what Marshal writes.
				this.addition = addition;
			}
			/// <summary>
			/// Writes the fields in exactly the order Unmarshal reads them, and reordering either
			/// side breaks decoding. With an empty addition list the record ends with a ushort 0
			/// right after athleticsid.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(roomtype);
				os.Marshal(servergateid);
				os.Marshal(joinroomkey);
				os.Marshal(gamename);
				os.Marshal(athleticsid);
				// The count goes first so that the reader knows how many kv records follow. Each
				// kv then writes its own key and value.
				os.Marshal((ushort)addition.Count);

				foreach(var elem in addition)
				{
					os.Marshal(elem);
				}
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				// Overwrites msgid with the value on the wire, which replaces the 2301 set by the
				// constructor.
				msgid = os.Unmarshal_ushort();
				playerid = os.Unmarshal_ulong();
				roomtype = os.Unmarshal_byte();
				servergateid = os.Unmarshal_ushort();
				joinroomkey = os.Unmarshal_string();
				gamename = os.Unmarshal_string();
				athleticsid = os.Unmarshal_ushort();

				// Reads the ushort count and decodes that many kv records in sequence; a count of
				// 0 skips the loop. Entries are appended, so any entries the list already held
				// stay in front of the decoded ones.
				for(int _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
				{
					kv _tmp_val = new kv();
					_tmp_val.Unmarshal(os);
					addition.Add(_tmp_val);
				}
				return os;
			}
			public byte[] ToBytes()
			{
				// Clear and Init run on _os_ before each Marshal, so one stream is reused rather
				// than a new one being allocated per call.
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				// Builds a debug string with a comma after each field. For example, msgid 2301,
				// playerid 5, roomtype 1, servergateid 2, strings k and g, athleticsid 0 and no
				// extras gives (2301,5,1,2,k,g,0,[]).
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				_sb_.Append(playerid).Append(',');
				_sb_.Append(roomtype).Append(',');
				_sb_.Append(servergateid).Append(',');
				_sb_.Append(joinroomkey).Append(',');
				_sb_.Append(gamename).Append(',');
				_sb_.Append(athleticsid).Append(',');
				_sb_.Append('[');
				foreach(var elem in addition)
				{
					// Each kv is printed through its own ToString override.
					_sb_.Append(elem).Append(',');
				}
				_sb_.Append(']');

				_sb_.Append(')');
				return _sb_.ToString();
			}
		}


		/// <summary>
		/// Adds to the multicast list. Adding the same delegate twice makes Process call it twice.
		/// </summary>
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}

		/// <summary>
		/// Removes the last matching occurrence of the delegate. Removing one that was never added
		/// leaves the list unchanged.
		/// </summary>
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}

		/// <summary>
		/// Invokes every subscribed listener with the object as given. With no listener, the
		/// message is only logged as unhandled.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:join_room_c2s no handle ");
		}

		/// <summary>
		/// Casts to this class's Data, so passing another message's payload throws
		/// InvalidCastException. A new stream is created on each call.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		/// <summary>
		/// Per-instance stream reused by every Unmarshal call. Replace swaps in the new bytes and
		/// Init runs before decoding starts.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			// A fresh Data on each call means the returned object does not share its addition list
			// with earlier results.
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 2350. Its payload holds only the msgid, so the message
	/// carries its meaning entirely in its id.
	/// </summary>
	public class join_room_errorkey_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2350;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;

			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 2350;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				// The whole encoded payload is this one ushort.
				os.Marshal(msgid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				return os;
			}
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				_sb_.Append(')');
				return _sb_.ToString();
			}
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
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:join_room_errorkey_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		/// <summary>
		/// Decoding consumes just the ushort msgid from the replaced stream.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 2302, carrying a single roomtype byte after the msgid.
	/// </summary>
	public class join_room_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2302;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public byte roomtype;

			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 2302;
				this.roomtype = 0;
			}
			public Data(byte roomtype)
			{
				this.msgid = 2302;
				this.roomtype = roomtype;
			}
			/// <summary>
			/// Writes msgid and then roomtype, and Unmarshal reads them back in this same order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(roomtype);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				roomtype = os.Unmarshal_byte();
				return os;
			}
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				// A roomtype of 3 prints as (2302,3,), with a comma after each field.
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				_sb_.Append(roomtype).Append(',');
				_sb_.Append(')');
				return _sb_.ToString();
			}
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
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:join_room_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Holds one key plus one typed value. The key's numeric range, via get_key_type, decides which
	/// value field is meaningful and how it is encoded. The other value fields keep their defaults
	/// and are ignored by Marshal and ToString.
	/// </summary>
	public class kv : IMarshal
	{
		public short key;
        public bool _value_bool;
        public sbyte _value_sbyte;
        public short _value_short;
        public int _value_int;
        public long _value_long;
        public string _value_string;
        /// <summary>
        /// List-valued fields stay null until a matching constructor or Unmarshal assigns them. The
        /// list cases of Marshal and ToString read Count or enumerate them, so a list-typed key
        /// needs its list set first.
        /// </summary>
        public System.Collections.Generic.List<bool> _value_list_bool;
        public System.Collections.Generic.List<sbyte> _value_list_sbyte;
        public System.Collections.Generic.List<short> _value_list_short;
        public System.Collections.Generic.List<int> _value_list_int;
        public System.Collections.Generic.List<long> _value_list_long;
        public System.Collections.Generic.List<string> _value_list_string;
        public float _value_float;
        public System.Collections.Generic.List<float> _value_list_float;

        public kv()
		{
			// Key 0 falls in the BOOL range, so a default kv marshals as key 0 with _value_bool
			// false.
			key = 0;
		}
        /// <summary>
        /// Each typed constructor accepts the value only when the key's range matches the parameter
        /// type. On a mismatch it logs the error and leaves key at 0, which get_key_type treats as
        /// BOOL.
        /// </summary>
        public kv(short key, bool value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.BOOL)
            {
               this.key = key;
               _value_bool = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, sbyte value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.BYTE)
            {
               this.key = key;
               _value_sbyte = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, short value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.SHORT)
            {
               this.key = key;
               _value_short = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        /// <summary>
        /// Unlike the other overloads, the int overload also converts into SHORT, LONG and BYTE
        /// keys. This lets an int argument serve any integer key type.
        /// </summary>
        public kv(short key, int value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.INT)
            {
               this.key = key;
               _value_int = value;
            }
            else if (keyType == KEY_TYPE.SHORT)
            {
                this.key = key;
                // The cast keeps the low 16 bits, so 70000 becomes 4464 (70000 - 65536).
                _value_short = (short)value;
            }
            else if (keyType == KEY_TYPE.LONG)
            {
                this.key = key;
                // Widening from int to long loses nothing.
                _value_long = value;
            }
            else if (keyType == KEY_TYPE.BYTE)
            {
                this.key = key;
                // On a little-endian machine bytes[0] is the lowest byte, so 300 (0x12C) yields 44
                // (0x2C). Values 128 to 255 come out negative; for example, 200 gives -56.
                byte[] bytes = BitConverter.GetBytes(value);
                _value_sbyte = (sbyte)bytes[0];
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, long value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.LONG)
            {
               this.key = key;
               _value_long = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, string value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.STRING)
            {
               this.key = key;
               _value_string = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<bool> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.BOOL_LIST)
            {
               this.key = key;
               _value_list_bool = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<sbyte> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.SBYTE_LIST)
            {
               this.key = key;
               _value_list_sbyte = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<short> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.SHORT_LIST)
            {
               this.key = key;
               _value_list_short = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<int> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.INT_LIST)
            {
               this.key = key;
               _value_list_int = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<long> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.LONG_LIST)
            {
               this.key = key;
               _value_list_long = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<string> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.STRING_LIST)
            {
               this.key = key;
               _value_list_string = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, float value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.FLOAT)
            {
               this.key = key;
               _value_float = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }
        public kv(short key, System.Collections.Generic.List<float> value)
        {
            
            KEY_TYPE keyType = get_key_type(key);
            if (keyType == KEY_TYPE.FLOAT_LIST)
            {
               this.key = key;
               _value_list_float = value;
            }
            else
            {
                Debug.LogError("kv key:" + key + "value:" + value + " error type:" + keyType);
            }
        }

        /// <summary>
        /// Maps a key to a value type by testing upper bounds in ascending order and returning the
        /// first that holds. For example, 2500 is SHORT (over 2000, within 3000), 10500 is
        /// STRING_LIST and 13001 is FLOAT. Keys above 14000 give ERROR_TYPE, and negative keys fall
        /// into BOOL because the first test is key &lt;= 1000.
        /// </summary>
        public KEY_TYPE get_key_type(short key)
        {
            if (key <= 1000)
            {
              return KEY_TYPE.BOOL;
            }
            else if (key <= 2000)
            {
              return KEY_TYPE.BYTE;
            }
            else if (key <= 3000)
            {
              return KEY_TYPE.SHORT;
            }
            else if (key <= 4000)
            {
              return KEY_TYPE.INT;
            }
            else if (key <= 5000)
            {
              return KEY_TYPE.LONG;
            }
            else if (key <= 6000)
            {
              return KEY_TYPE.STRING;
            }
            else if (key <= 7000)
            {
              return KEY_TYPE.BOOL_LIST;
            }
            else if (key <= 8000)
            {
              return KEY_TYPE.SBYTE_LIST;
            }
            else if (key <= 9000)
            {
              return KEY_TYPE.SHORT_LIST;
            }
            else if (key <= 10000)
            {
              return KEY_TYPE.INT_LIST;
            }
            else if (key <= 10001)
            {
              // Only key 10001 reaches this branch, because 10000 was already taken by INT_LIST
              // and 10002 goes to STRING_LIST.
              return KEY_TYPE.LONG_LIST;
            }
            else if (key <= 12000)
            {
              return KEY_TYPE.STRING_LIST;
            }
            else if (key <= 13001)
            {
              // FLOAT covers 12001 through 13001, and FLOAT_LIST covers 13002 through 14000.
              return KEY_TYPE.FLOAT;
            }
            else if (key <= 14000)
            {
              return KEY_TYPE.FLOAT_LIST;
            }

            return KEY_TYPE.ERROR_TYPE;
        }

		/// <summary>
		/// Writes the short key first, then the value in the form its type calls for. Unmarshal
		/// reads the key first and uses the same get_key_type mapping to choose how to read the
		/// value, so changing a range changes how existing keys are encoded and decoded.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
            KEY_TYPE keyType = get_key_type(key);
            os.Marshal(key);
            switch(keyType)
            {
                case KEY_TYPE.BOOL:
                {
                    os.Marshal(_value_bool);
                    break;
                }
                case KEY_TYPE.BYTE:
                {
                    os.Marshal(_value_sbyte);
                    break;
                }
                case KEY_TYPE.SHORT:
                {
                    os.Marshal(_value_short);
                    break;
                }
                case KEY_TYPE.INT:
                {
                    os.Marshal(_value_int);
                    break;
                }
                case KEY_TYPE.LONG:
                {
                    os.Marshal(_value_long);
                    break;
                }
                case KEY_TYPE.STRING:
                {
                    os.Marshal(_value_string);
                    break;
                }
                case KEY_TYPE.BOOL_LIST:
                {
                    // Each list form writes a ushort element count followed by the elements, which
                    // Unmarshal mirrors.
                    os.Marshal((ushort)_value_list_bool.Count);
                    foreach(var elem in _value_list_bool)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.SBYTE_LIST:
                {
                    os.Marshal((ushort)_value_list_sbyte.Count);
                    foreach(sbyte elem in _value_list_sbyte)
                    {
                        // The cast to byte keeps the same eight bits, so -1 is written as 255.
                        os.Marshal((byte)elem);
                    }
                    break;
                }
                case KEY_TYPE.SHORT_LIST:
                {
                    os.Marshal((ushort)_value_list_short.Count);
                    foreach(var elem in _value_list_short)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.INT_LIST:
                {
                    os.Marshal((ushort)_value_list_int.Count);
                    foreach(var elem in _value_list_int)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.LONG_LIST:
                {
                    os.Marshal((ushort)_value_list_long.Count);
                    foreach(var elem in _value_list_long)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.STRING_LIST:
                {
                    os.Marshal((ushort)_value_list_string.Count);
                    foreach(var elem in _value_list_string)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.FLOAT:
                {
                    os.Marshal(_value_float);
                    break;
                }
                case KEY_TYPE.FLOAT_LIST:
                {
                    os.Marshal((ushort)_value_list_float.Count);
                    foreach(var elem in _value_list_float)
                    {
                        os.Marshal(elem);
                    }
                    break;
                }
                case KEY_TYPE.ERROR_TYPE:
                {
                    // Only the key has been written at this point; no value follows it on the
                    // wire.
                    Debug.LogError("kv mashal error type:"+key);
                    break;
                }
            }
            return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
            // The key is read first because it alone determines which value type follows.
            key = os.Unmarshal_short();
            KEY_TYPE keyType = get_key_type(key);
            switch(keyType)
            {
                case KEY_TYPE.BOOL:
                {
                    _value_bool = os.Unmarshal_bool();
                    break;
                }
                case KEY_TYPE.BYTE:
                {
                    _value_sbyte = os.Unmarshal_sbyte();
                    break;
                }
                case KEY_TYPE.SHORT:
                {
                    _value_short = os.Unmarshal_short();
                    break;
                }
                case KEY_TYPE.INT:
                {
                    _value_int = os.Unmarshal_int();
                    break;
                }
                case KEY_TYPE.LONG:
                {
                    _value_long = os.Unmarshal_long();
                    break;
                }
                case KEY_TYPE.STRING:
                {
                    _value_string = os.Unmarshal_string();
                    break;
                }
                case KEY_TYPE.BOOL_LIST:
                {
                    // Each list case builds a new list, replacing any list the kv held before,
                    // then reads the ushort count and that many elements.
                    _value_list_bool = new System.Collections.Generic.List<bool>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        bool _tmp_val = os.Unmarshal_bool();
                        _value_list_bool.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.SBYTE_LIST:
                {
                    _value_list_sbyte = new System.Collections.Generic.List<sbyte>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        sbyte _tmp_val = os.Unmarshal_sbyte();
                        _value_list_sbyte.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.SHORT_LIST:
                {
                    _value_list_short = new System.Collections.Generic.List<short>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        short _tmp_val = os.Unmarshal_short();
                        _value_list_short.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.INT_LIST:
                {
                    _value_list_int = new System.Collections.Generic.List<int>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        int _tmp_val = os.Unmarshal_int();
                        _value_list_int.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.LONG_LIST:
                {
                    _value_list_long = new System.Collections.Generic.List<long>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        long _tmp_val = os.Unmarshal_long();
                        _value_list_long.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.STRING_LIST:
                {
                    _value_list_string = new System.Collections.Generic.List<string>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        string _tmp_val = os.Unmarshal_string();
                        _value_list_string.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.FLOAT:
                {
                    _value_float = os.Unmarshal_float();
                    break;
                }
                case KEY_TYPE.FLOAT_LIST:
                {
                    _value_list_float = new System.Collections.Generic.List<float>();
                    for(ushort _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
                    {
                        float _tmp_val = os.Unmarshal_float();
                        _value_list_float.Add(_tmp_val);
                    }
                    break;
                }
                case KEY_TYPE.ERROR_TYPE:
                {
                    // No value bytes are read for an out-of-range key.
                    Debug.LogError("kv unmashal error type:"+key);
                    break;
                }
            }
            return os;
		}

		/// <summary>
		/// Prints the key and only the value field its type selects. Key 3500 with _value_int 7
		/// gives (3500,7,), and key 9500 holding ints 1 and 2 gives (9500,[1,2,]).
		/// </summary>
		public override string ToString()
		{
			var sb = new System.Text.StringBuilder();
            KEY_TYPE keyType = get_key_type(key);
            sb.Append('(');
            sb.Append(key).Append(',');
            switch(keyType)
            {
                case KEY_TYPE.BOOL:
                {
                    sb.Append(_value_bool).Append(',');
                    break;
                }
                case KEY_TYPE.BYTE:
                {
                    sb.Append(_value_sbyte).Append(',');
                    break;
                }
                case KEY_TYPE.SHORT:
                {
                    sb.Append(_value_short).Append(',');
                    break;
                }
                case KEY_TYPE.INT:
                {
                    sb.Append(_value_int).Append(',');
                    break;
                }
                case KEY_TYPE.LONG:
                {
                    sb.Append(_value_long).Append(',');
                    break;
                }
                case KEY_TYPE.STRING:
                {
                    sb.Append(_value_string).Append(',');
                    break;
                }
                case KEY_TYPE.BOOL_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_bool)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.SBYTE_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_sbyte)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.SHORT_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_short)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.INT_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_int)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.LONG_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_long)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.STRING_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_string)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.FLOAT:
                {
                    sb.Append(_value_float).Append(',');
                    break;
                }
                case KEY_TYPE.FLOAT_LIST:
                {
                    sb.Append('[');
                    foreach(var elem in _value_list_float)
                    {
                        sb.Append(elem).Append(',');
                    }
                    sb.Append(']');
                    break;
                }
                case KEY_TYPE.ERROR_TYPE:
                {
                    // Marks out-of-range keys in the output instead of printing any value field.
                    sb.Append("!!!! ERROR_TYPE").Append(',');
                    break;
                }
            }
            sb.Append(')');
			return sb.ToString();
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 2304, whose payload holds only the msgid.
	/// </summary>
	public class leave_room_c2s : IProtocol
	{
		public static readonly ushort MSGID = 2304;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;

			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 2304;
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
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				_sb_.Append(')');
				return _sb_.ToString();
			}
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
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:leave_room_c2s no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 2305. A ushort ballid list sits between the msgid and the
	/// playerid and flag fields.
	/// </summary>
	public class leave_room_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2305;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public System.Collections.Generic.List<ushort> ballid;
			public ulong playerid;
			public ushort flag;

			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 2305;
				// Starts empty so that Unmarshal can append the decoded ids.
				this.ballid = new System.Collections.Generic.List<ushort>();
				this.playerid = 0;
				this.flag = 0;
			}
			public Data(System.Collections.Generic.List<ushort> ballid, ulong playerid, ushort flag)
			{
				this.msgid = 2305;
				// Stored by reference, not copied.
				this.ballid = ballid;
				this.playerid = playerid;
				this.flag = flag;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The list sits in the middle of the record, so a reader must consume its count
				// and elements before it can reach playerid and flag.
				os.Marshal((ushort)ballid.Count);

				foreach(var elem in ballid)
				{
					os.Marshal(elem);
				}
				os.Marshal(playerid);
				os.Marshal(flag);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				// Reads the count and then exactly that many ushorts. Only after the loop is the
				// stream positioned at playerid and flag.
				for(int _list_count = os.Unmarshal_ushort();_list_count > 0; --_list_count)
				{
					ushort _tmp_val = os.Unmarshal_ushort();
					ballid.Add(_tmp_val);
				}
				playerid = os.Unmarshal_ulong();
				flag = os.Unmarshal_ushort();
				return os;
			}
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				// Ids 4 and 9 with playerid 12 and flag 1 print as (2305,[4,9,]12,1,); no comma
				// follows the closing bracket.
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				_sb_.Append('[');
				foreach(var elem in ballid)
				{
					_sb_.Append(elem).Append(',');
				}
				_sb_.Append(']');
				_sb_.Append(playerid).Append(',');
				_sb_.Append(flag).Append(',');
				_sb_.Append(')');
				return _sb_.ToString();
			}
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
		/// Delivers the decoded record to the listeners, or logs it under this class's name when
		/// none is subscribed.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:leave_room_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			// A new Data on each call, so ballid holds only the ids decoded from this message.
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
namespace msg_class
{
	/// <summary>
	/// Protocol handler for message id 714. Its Data bundles an http_auth value obtained from
	/// NetworkManager with a data id, a ushort islike value and a player id.
	/// </summary>
	public class like_message_c2s : IProtocol
	{
		public static readonly ushort MSGID = 714;

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string dataid;
			public ushort islike;
			public ulong playerid;

			OctetsStream _os_ = new OctetsStream();
			public Data()
			{
				this.msgid = 714;
				// Both constructors fetch auth keyed by msgid. Building any Data, including the
				// one Unmarshal(byte[]) creates, therefore calls NetworkManager.Instance().
				this.auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.dataid = string.Empty;
				this.islike = 0;
				this.playerid = 0;
			}
			public Data(string dataid, ushort islike, ulong playerid)
			{
				this.msgid = 714;
				this.auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.dataid = dataid;
				this.islike = islike;
				this.playerid = playerid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// auth is written right after msgid, and Unmarshal reads it back at the same
				// position.
				os.Marshal(auth);
				os.Marshal(dataid);
				os.Marshal(islike);
				os.Marshal(playerid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Decodes into the auth object set by the constructor instead of creating a new
				// one, so auth must be non-null here.
				auth.Unmarshal(os);
				dataid = os.Unmarshal_string();
				islike = os.Unmarshal_ushort();
				playerid = os.Unmarshal_ulong();
				return os;
			}
			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}
			public override string ToString()
			{
				System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
				_sb_.Append('(');

				_sb_.Append(msgid).Append(',');
				// auth is printed through its own ToString.
				_sb_.Append(auth).Append(',');
				_sb_.Append(dataid).Append(',');
				_sb_.Append(islike).Append(',');
				_sb_.Append(playerid).Append(',');
				_sb_.Append(')');
				return _sb_.ToString();
			}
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
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				Debug.LogError("!!!!!!!! error: s2c  msgname:like_message_c2s no handle ");
		}

		/// <summary>
		/// The cast throws InvalidCastException for any object that is not this class's Data.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os_ = new OctetsStream();
			((Data)data).Marshal(os_);
			return os_.GetBytes();
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public object Unmarshal(byte[] stream)
		{
			// Constructing Data here fetches a fresh auth, which auth.Unmarshal then fills from
			// the stream.
			Data _data_ = new Data();

			ummarshalOct.Replace(stream);
			ummarshalOct.Init();

			_data_.Unmarshal(ummarshalOct);

			return _data_;
		}
	}
}
