/*
 * Decodes a message holding a list of boxitem entries, then two uint timers and a ushort count,
 * and passes it to subscribed listeners, or logs an error if there are none. The list comes first
 * after msgid and is framed by a 16-bit count. The three scalar fields can only be read after
 * every boxitem has been consumed, so Marshal and Unmarshal must keep this order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
	public class init_box_s2c : IProtocol
	{
		public static readonly ushort MSGID = 411;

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
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:init_box_s2c no handle ");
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
				msgid = init_box_s2c.MSGID;

				itemdata = new List<boxitem>();
				freebox_gettimer = 0;
				goldbox_freetimer = 0;
				goldbox_num = 0;

			}
			/// <summary>
			/// Keeps the given list by reference; a null itemdata makes Marshal throw when it reads
			/// Count.
			/// </summary>
			public Data
			(
				List<boxitem> itemdata,
				uint freebox_gettimer,
				uint goldbox_freetimer,
				ushort goldbox_num
			){
			
				msgid = init_box_s2c.MSGID;
				this.itemdata = itemdata;
				this.freebox_gettimer = freebox_gettimer;
				this.goldbox_freetimer = goldbox_freetimer;
				this.goldbox_num = goldbox_num;
			}
			public ushort msgid;//(消息id)
			public List<boxitem> itemdata;//(宝箱信息)
			public uint freebox_gettimer;//(上次领取免费宝箱的时间)
			public uint goldbox_freetimer;//(上次免费开启的时间)
			public ushort goldbox_num;//(可开启次数)


			private OctetsStream _os_ = new OctetsStream();

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);//(消息id)

				os.Marshal((UInt16)this.itemdata.Count);//(宝箱信息)
				foreach (var k in this.itemdata)
				{
					os.Marshal(k);
				}
				os.Marshal(freebox_gettimer);//(上次领取免费宝箱的时间)
				os.Marshal(goldbox_freetimer);//(上次免费开启的时间)
				os.Marshal(goldbox_num);//(可开启次数)
				return os;
			}

			/// <summary>
			/// Reads each boxitem into a new object and appends it, then reads the two timers and
			/// goldbox_num. Example: a count of 2 means two boxitem decodes before
			/// freebox_gettimer. If a boxitem's Marshal and Unmarshal differ in how many bytes they
			/// cover, the timers are read from the wrong bytes.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();//(消息id)

				UInt16 itemdata_count=os.Unmarshal_ushort();//(宝箱信息)
				while (itemdata_count-- > 0)
				{
					boxitem k = new boxitem();
					k.Unmarshal(os);
					this.itemdata.Add(k);
				}
				freebox_gettimer = os.Unmarshal_uint();//(上次领取免费宝箱的时间)
				goldbox_freetimer = os.Unmarshal_uint();//(上次免费开启的时间)
				goldbox_num = os.Unmarshal_ushort();//(可开启次数)
				return os;
			}

			public byte[] ToBytes()
			{
				_os_.Clear();
				_os_.Init();
				Marshal(_os_);
				return _os_.GetBytes();
			}

			/// <summary>
			/// The list's closing bracket is followed directly by freebox_gettimer, with no comma
			/// between them.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');

				sb.Append('[');
				foreach (var k in this.itemdata)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');
				sb.Append(freebox_gettimer).Append(',');
				sb.Append(goldbox_freetimer).Append(',');
				sb.Append(goldbox_num).Append(',');
				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  init_box_s2c


}//namespace msg_class
