/*
 * Decodes a message holding a list of Int32 reward ids, three uint values and a list of protodata
 * entries, and hands it to subscribed listeners, logging an error if there are none. Both lists
 * use a 16-bit count prefix with the scalars between them. The reader must therefore finish the
 * first list before it can reach the three uints and the second count. Data's Marshal and
 * Unmarshal keep this exact order after msgid.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
	public class init_chargeact_s2c : IProtocol
	{
		public static readonly ushort MSGID = 875;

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
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:init_chargeact_s2c no handle ");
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
				msgid = init_chargeact_s2c.MSGID;


				// Both lists start empty so a new Data can be marshaled directly and Unmarshal
				// appends into empty lists.
				rewardids = new List<Int32>();
				chargegold = 0;
				starttime = 0;
				endtime = 0;
				pdatas = new List<protodata>();

			}
			public Data
			(
				List<Int32> rewardids,
				uint chargegold,
				uint starttime,
				uint endtime,
				List<protodata> pdatas
			)
			{
				msgid = init_chargeact_s2c.MSGID;

				this.rewardids = rewardids;
				this.chargegold = chargegold;
				this.starttime = starttime;
				this.endtime = endtime;
				this.pdatas = pdatas;
			}
			public ushort msgid;

			public List<Int32> rewardids;//(可领取的奖励)
			public uint chargegold;//(活动期间充值金额)
			public uint starttime;//(活动领取开始时间)
			public uint endtime;//(活动领取结束时间)
			public List<protodata> pdatas;//(没有领取的活动奖励)


			private OctetsStream _os_ = new OctetsStream();

			/// <summary>
			/// Example: rewardids {4, 9} and one protodata are written as msgid, count 2, 4, 9,
			/// chargegold, starttime, endtime, count 1, then that protodata's own bytes.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);

				os.Marshal((UInt16)rewardids.Count);//(可领取的奖励)
				foreach (var k in rewardids)
				{
					os.Marshal(k);
				}
				os.Marshal(chargegold);//(活动期间充值金额)
				os.Marshal(starttime);//(活动领取开始时间)
				os.Marshal(endtime);//(活动领取结束时间)

				os.Marshal((UInt16)pdatas.Count);//(没有领取的活动奖励)
				foreach (var k in pdatas)
				{
					os.Marshal(k);
				}
				return os;
			}

			/// <summary>
			/// Reward ids are read as int to match the Int32 values Marshal writes. Each protodata
			/// is a new object filled from the stream, so no two entries share an instance.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();

				UInt16 rewardids_count=os.Unmarshal_ushort();//(可领取的奖励)
				while (rewardids_count-- > 0)
				{
					Int32 k = os.Unmarshal_int();
					rewardids.Add(k);
				}
				chargegold = os.Unmarshal_uint();//(活动期间充值金额)
				starttime = os.Unmarshal_uint();//(活动领取开始时间)
				endtime = os.Unmarshal_uint();//(活动领取结束时间)

				UInt16 pdatas_count=os.Unmarshal_ushort();//(没有领取的活动奖励)
				while (pdatas_count-- > 0)
				{
					protodata k = new protodata();
					k.Unmarshal(os);
					pdatas.Add(k);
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

			/// <summary>
			/// Each list prints in brackets with a trailing comma after every item; the first
			/// list's closing bracket is followed directly by chargegold, with no comma.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');

				sb.Append('[');
				foreach (var k in rewardids)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');
				sb.Append(chargegold).Append(',');
				sb.Append(starttime).Append(',');
				sb.Append(endtime).Append(',');

				sb.Append('[');
				foreach (var k in pdatas)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');

				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  init_chargeact_s2c


}//namespace msg_class
