/*
 * Carries one friendly-activity message between bytes and a nested Data record, which Process
 * hands to the registered listeners. Data holds a uint value, a list of uint rewards, two ulong
 * times and a list of protofriendly records. It writes these in a fixed order that Unmarshal reads
 * back in the same order, so a field added to one side must be added to the other at the same
 * position. Decoding reuses the instance's ummarshalOct buffer on every call.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{

    public class init_friendly_act_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 772
        /// </summary>
        public static readonly ushort MSGID = (ushort)772;
        /// <summary>
        /// Null until a listener is added; Process checks this before invoking it.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Shared by all Unmarshal calls on this instance and refilled from each incoming byte
        /// array.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();

        public static UInt16 GetMsgId()
        {
            return MSGID;
        }
        // protocal stream
        // MSGID(客户端收到的通知)
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }

        // MSGID(客户端收到的通知)
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }

        public void Process(System.Object data)
        {
            // Every registered delegate receives the same decoded object. With none registered,
            // the message is only logged as unhandled.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_friendly_act_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // Uses a new stream per call rather than the Data's own _os_, and throws at the cast
            // if data is not a Data.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // Replace loads the bytes and Init follows it, both before any field is read.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public UInt32 friendly;
            public List<UInt32> rewards;
            public UInt64 starttime;
            public UInt64 endtime;
            public List<protofriendly> protodata;

            public Data()
            {
                this.msgid = (UInt16)772;
                this.friendly = (UInt32)0;
                this.rewards = new List<UInt32>();
                this.starttime = (UInt64)0;
                this.endtime = (UInt64)0;
                this.protodata = new List<protofriendly>();
            }

            public Data(UInt32 friendly, List<UInt32> rewards, UInt64 starttime, UInt64 endtime, List<protofriendly> protodata)
            {
                this.msgid = (UInt16)772;
                this.friendly = friendly;
                this.rewards = rewards;
                this.starttime = starttime;
                this.endtime = endtime;
                this.protodata = protodata;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                // Write order is msgid, friendly, the reward count and values, starttime, endtime,
                // then the protodata count and records; Unmarshal reads in exactly this order.
                os.Marshal(this.msgid);
                os.Marshal(this.friendly);
                // The count is written as 16 bits, so each list must stay at or below 65535
                // entries. For example, rewards [10, 20] writes 2, then 10, then 20.
                os.Marshal((UInt16)rewards.Count);
                foreach (var v in rewards)
                {
                    os.Marshal(v);
                }
                os.Marshal(this.starttime);
                os.Marshal(this.endtime);
                // The second list uses the same count-then-elements layout as the first, with each
                // protofriendly passed to os.Marshal.
                os.Marshal((UInt16)this.protodata.Count);
                foreach (var v in this.protodata)
                {
                    os.Marshal(v);
                }

                return os;
            }

            /// <summary>
            /// OS反数据流化
            /// </summary>
            /// <param name="os"></param>

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.friendly = os.Unmarshal_uint();
                // A count of 0 skips the loop. Values are appended, so this expects the empty
                // lists a fresh Data starts with.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = os.Unmarshal_uint();
                    this.rewards.Add(v);
                }
                this.starttime = os.Unmarshal_ulong();
                this.endtime = os.Unmarshal_ulong();
                // Each protofriendly is created empty and fills itself from the stream at the
                // current position.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = new msg_class.protofriendly();
                    v.Unmarshal(os);
                    this.protodata.Add(v);
                }
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // The shared _os_ is cleared and re-initialised so that repeated ToBytes calls do
                // not accumulate bytes.
                this._os_.Clear();
                this._os_.Init();
                Marshal(this._os_);
                return this._os_.GetBytes();
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append('(');
                s.Append(this.msgid).Append(',');
                s.Append(this.friendly).Append(',');
                s.Append('[');
                foreach (var v in this.rewards)
                {
                    s.Append(v).Append(',');
                }
                s.Append(']');
                // No comma follows a closing bracket. For example, friendly 5, rewards [7], times
                // 100 and 200, and no protodata print as (772,5,[7,]100,200,[]).
                s.Append(this.starttime).Append(',');
                s.Append(this.endtime).Append(',');
                s.Append('[');
                foreach (var v in this.protodata)
                {
                    s.Append(v).Append(',');
                }
                s.Append(']');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
