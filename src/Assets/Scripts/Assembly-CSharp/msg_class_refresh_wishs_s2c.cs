/*
 * Decodes message 866, a list of itemdata entries prefixed by a 16-bit count. Unmarshal reads the
 * count, then creates and decodes that many itemdata objects in order, appending each to the list.
 * Marshal writes the count and then each item. Process passes the decoded Data to registered
 * listeners or logs an error if none are attached.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using LuaFramework;
using LitJson;

namespace msg_class
{
	public class refresh_wishs_s2c : IProtocol
    {
        public static readonly ushort MSGID = 866;

        private OctetsStream ummarshalOct= new OctetsStream();

        public class Data : IMarshal
        {

			public ushort msgid;

			public List<itemdata> itempools;

			private OctetsStream _os_ = new OctetsStream();
			//默认构造函数
            public Data()
            {
                msgid = 866;
                // Starts empty so the decode loop's appends give exactly the received items.
                itempools = new List<itemdata>();
            }
            //带参构造函数,
            public Data(List<itemdata> itempools)
            {
				msgid = 866;
				this.itempools = itempools;
			}

            public OctetsStream Marshal(OctetsStream os)
            {
				os.Marshal(msgid);
				// The count is cast to ushort, so lists must stay at 65535 entries or fewer; a
				// count of 65536 would be written as 0.
				os.Marshal((ushort)this.itempools.Count);
				foreach (var _v0_ in this.itempools) {
				os.Marshal(_v0_);
				}
				return os;
			}
            public OctetsStream Unmarshal(OctetsStream os)
            {
				msgid = os.Unmarshal_ushort();
				// Counts down from the received count. A count of 0 skips the loop and leaves the
				// list empty, while 3 reads three itemdata records back to back.
				for (int _a1_ = os.Unmarshal_ushort(); _a1_ > 0; --_a1_) {
				itemdata _v0_;
				_v0_ = new itemdata();
				_v0_.Unmarshal(os);
				// Appends rather than replacing, so a Data built with an existing list keeps its
				// old entries ahead of the decoded ones.
				this.itempools.Add(_v0_);
				}
				return os;
			}

			public byte[] ToBytes() {
				this._os_.Clear();
				this._os_.Init();
				this.Marshal(this._os_);
				return this._os_.GetBytes();
			}

			/// <summary>
			/// Two items print as "(866,[a,b,],)", where a and b are each item's own ToString.
			/// </summary>
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				{
				sb.Append('[');
				foreach (var _v0_ in this.itempools) {
				sb.Append(_v0_).Append(',');
				}
				sb.Append(']');
				}
				sb.Append(')');
				return sb.ToString();
			}

		}

        private event ProtocolDelegate onReciveEvent;

        public static ushort GetMsgId()
        {
            return MSGID;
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
	        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:refresh_wishs_s2c no handle ");
        }

        //序列包
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        //反序列化包
        public object Unmarshal(byte[] stream)
        {
            Data protocol = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            protocol.Unmarshal(ummarshalOct);
            return protocol;
        }

    }
}
