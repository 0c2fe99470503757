/*
 * Decodes a message holding a current clothes id and a list of clothes ids, all ushort, and passes
 * it to subscribed listeners, logging an error if there are none. Data writes msgid, then
 * curclothesid, then a 16-bit count and the ids; Unmarshal reads them back in that order through a
 * stream the handler reuses.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
	public class init_clothes_s2c : IProtocol
	{
		public static readonly ushort MSGID = 471;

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
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:init_clothes_s2c no handle ");
			}

		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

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
				msgid = init_clothes_s2c.MSGID;

				curclothesid = 0;
				allclothesids = new List<ushort>();
			}
			/// <summary>
			/// Keeps the list by reference, so edits the caller makes afterward change what Marshal
			/// writes.
			/// </summary>
			public Data
			(
				ushort curclothesid,
				List<ushort> allclothesids
			)
			{
				msgid = init_clothes_s2c.MSGID;
				this.curclothesid = curclothesid;
				this.allclothesids = allclothesids;
			}
			public ushort msgid;
			public ushort curclothesid;


			public List<ushort> allclothesids;


			private OctetsStream _os_ = new OctetsStream();

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(curclothesid);

				// The count is the list length cast to 16 bits, so the list must hold at most
				// 65535 ids for Unmarshal to read every id back.
				os.Marshal((UInt16)allclothesids.Count);
				foreach (var i in allclothesids)
				{
					os.Marshal(i);
				}
				return os;
			}

			/// <summary>
			/// Ids are appended to allclothesids, which the parameterless constructor leaves empty.
			/// Example: count 3 with ids 1, 4 and 7 gives a list of exactly those three ids in wire
			/// order; a count of 0 leaves the list empty.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				curclothesid = os.Unmarshal_ushort();

				UInt16 allclothesids_count=os.Unmarshal_ushort();
				while (allclothesids_count-- > 0)
				{
					ushort item = os.Unmarshal_ushort();
					allclothesids.Add(item);
				}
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
				sb.Append(curclothesid).Append(',');

				sb.Append('[');
				foreach (var i in allclothesids)
				{
					sb.Append(i).Append(',');
				}
				sb.Append(']');

				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  init_clothes_s2c


}//namespace msg_class
