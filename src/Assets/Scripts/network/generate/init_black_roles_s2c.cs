/*
 * Carries a list of blackmem entries after the message id, and delivers the decoded list to
 * subscribed listeners, logging an error when none is subscribed. The list is framed as a 16-bit
 * count followed by each entry's own encoding, and Unmarshal reads that count back and decodes
 * that many entries.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
	public class init_black_roles_s2c : IProtocol
	{
		public static readonly ushort MSGID = 1000;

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
				UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:init_black_roles_s2c no handle ");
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
				msgid = init_black_roles_s2c.MSGID;

				roles = new List<blackmem>();

			}
			public Data
			(
				List<blackmem> roles
			)
			{
				msgid = init_black_roles_s2c.MSGID;

				this.roles = roles;
			}
			public ushort msgid;//(消息模板ID)

			public List<blackmem> roles;//(角色信息)


			private OctetsStream _os_ = new OctetsStream();

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);//(消息模板ID)

				os.Marshal((UInt16)roles.Count);//(角色信息)
				foreach (var k in roles)
				{
					os.Marshal(k);
				}
				return os;
			}

			/// <summary>
			/// Each entry is a new blackmem filled from the stream and appended, so roles must
			/// start empty; the handler's Unmarshal ensures this by using a new Data. Example: a
			/// count of 2 yields two separate blackmem objects in wire order.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();//(消息模板ID)

				UInt16 roles_count=os.Unmarshal_ushort();//(角色信息)
				while (roles_count-- > 0)
				{
					blackmem k = new blackmem();
					k.Unmarshal(os);
					roles.Add(k);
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
			/// Example: two roles print as (1000,[a,b,]), where a and b stand for each entry's own
			/// ToString text.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();

				sb.Append('(');
				sb.Append(msgid).Append(',');

				sb.Append('[');
				foreach (var k in roles)
				{
					sb.Append(k).Append(',');
				}
				sb.Append(']');

				sb.Append(')');

				return sb.ToString();
			}

		}// Marshal  Data

	}// class  init_black_roles_s2c


}//namespace msg_class
