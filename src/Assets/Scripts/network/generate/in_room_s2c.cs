/*
 * Decodes a message holding msgid, a room type, an ip string, a port and a reconnect key, and
 * delivers it to subscribed listeners; with no listener, Process only logs an error. Unmarshal
 * builds a new Data and reads it through a stream the handler reuses. Data's Marshal and Unmarshal
 * must keep the same five-field order, starting with msgid.
 */
using System;
using System.Text;

namespace msg_class
{
	public class in_room_s2c : IProtocol
	{
		public static readonly ushort MSGID = 2342;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		private event ProtocolDelegate onReciveEvent;

		private OctetsStream ummarshalOct = new OctetsStream();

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
			{
				onReciveEvent(data);
			}else
			{
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:in_room_s2c no handle ");
			}

		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// ummarshalOct is shared by every call on this handler, so each call replaces its contents
		/// before Data reads from it.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data=new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
			return data;
		}

		public class Data : IMarshal
		{
			public Data()
			{
				msgid = in_room_s2c.MSGID;
				roomtype = 0;
				ip = string.Empty;
				port = 0;

				reconnetkey = string.Empty;

			}
			/// <summary>
			/// msgid always comes from MSGID here rather than from a parameter; the two strings are
			/// stored exactly as given.
			/// </summary>
			public Data
			(
				ushort roomtype,
				string ip,
				uint port,
				string reconnetkey
			)
			{
				msgid = in_room_s2c.MSGID;

				this.roomtype = roomtype;
				this.ip = ip;
				this.port = port;

				this.reconnetkey = reconnetkey;
			}
			public ushort msgid;//(消息模板ID)
			public ushort roomtype; //(房间类型)
			public string ip;//(IP)
			public uint port;//(端口)
			public string reconnetkey; //(重连key)

			private OctetsStream _os_ = new OctetsStream();

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);//(消息模板ID)
				os.Marshal(roomtype);//(房间类型)
				os.Marshal(ip);//(IP)
				os.Marshal(port);//(端口)

				os.Marshal(reconnetkey);//(重连key)
				return os;
			}

			/// <summary>
			/// port is read as a 32-bit unsigned value because Marshal writes the uint field, so
			/// both sides must keep that width even though a port number fits in 16 bits.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();//(消息模板ID)
				roomtype = os.Unmarshal_ushort();//(房间类型)
				ip = os.Unmarshal_string();//(IP)
				port = os.Unmarshal_uint();//(端口)
				reconnetkey = os.Unmarshal_string(); //(重连key)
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
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(roomtype).Append(',');
				sb.Append(ip).Append(',');
				sb.Append(port).Append(',');

				sb.Append(reconnetkey).Append(',');

				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  in_room_s2c


}//namespace msg_class
