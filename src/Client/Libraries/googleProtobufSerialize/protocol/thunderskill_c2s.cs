/*
 * Defines message 2383. Data carries a ushort id, a list of ushort ids and a pos, preceded on the
 * wire by msgid and an auth block. Marshal writes msgid, auth, skillballid, a ushort count with
 * the list items, then the pos. Unmarshal reads the same order into the objects the constructor
 * created. The outer class forwards decoded objects to registered handlers and converts between
 * Data and byte arrays.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
    public class thunderskill_c2s : IProtocol
    {
        public static readonly ushort MSGID = 2383;
        public class Data : IMarshal
        {
            private OctetsStream _os_ = new OctetsStream();
			public ushort msgid;
			public http_auth auth;
			public ushort skillballid;
			public List<ushort> thunderballids;
			public pos skillballpos;


            public Data()
			{
			    // Assigned first because GetHttpAuth receives it; it must stay equal to MSGID.
			    msgid = 2383;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				skillballid = 0;
				thunderballids = new List<ushort>();
				skillballpos = new pos();


            }

			/// <summary>
			/// The list and pos passed in are kept by reference. Both must be non-null, since
			/// Marshal and Unmarshal use them directly.
			/// </summary>
			public Data(ushort skillballid, List<ushort> thunderballids, pos skillballpos)
            {
			    msgid = 2383;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
				this.skillballid = skillballid;
				this.thunderballids = thunderballids;
				this.skillballpos = skillballpos;
            }

		    public OctetsStream Marshal(OctetsStream os)
			{
			    os.Marshal((ushort)msgid)
				.Marshal((IMarshal)auth)
				.Marshal((ushort)skillballid);
			    // The count prefix is a ushort, so the list is framed for 0 to 65535 ids. An empty
			    // list writes just the zero count.
			    os.Marshal((ushort)thunderballids.Count);
			    foreach(ushort v in thunderballids)
			    {
			        os.Marshal((ushort)v);
			    }
			    os.Marshal((IMarshal)skillballpos);

				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
			    msgid = os.Unmarshal_ushort();
			    auth.Unmarshal(os);
			    skillballid = os.Unmarshal_ushort();
			    {
			        // Reads exactly the prefixed number of ids and appends them. For example,
			        // prefix 2 followed by ids 5 and 9 gives [5,9] on a fresh Data.
			        int thunderballidsLen = (int)os.Unmarshal_ushort();
			        while(thunderballidsLen-- > 0)
			        {
		                ushort v = os.Unmarshal_ushort();
			            thunderballids.Add(v);
			        }
			    }
			    // Fills the existing pos in place, after the list.
			    skillballpos.Unmarshal(os);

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
			    sb.Append(auth).Append(',');
			    sb.Append(skillballid).Append(',');
			    sb.Append('[');
			    foreach(ushort v in thunderballids)
			    {
			        sb.Append(v).Append(',');
			    }
			    sb.Append(']');
			    sb.Append(skillballpos).Append(',');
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
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:thunderskill_c2s no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream _os_ = new OctetsStream();
            ((Data)data).Marshal(_os_);
            return _os_.GetBytes();
        }

        OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// Decodes into a new Data so the list starts empty; the shared ummarshalOct is refilled on
        /// each call.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
			var data = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
			data.Unmarshal(ummarshalOct);
            return data;
        }
    }
}
