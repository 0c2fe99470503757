/*
 * Encodes and decodes the message-notice record, made of msgid and two ushort counters, and hands
 * the decoded Data to the registered listeners through Process. There are no lists or nested
 * records, so the wire form is simply the three ushort values in declaration order. Unmarshal
 * refills the instance's shared ummarshalOct buffer before reading.
 */
using System;
using System.Text;


namespace msg_class
{
    public class init_message_notice_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 730
        /// </summary>
        public static readonly ushort MSGID = (ushort)730;
        /// <summary>
        /// Null until AddReciveListener runs; Process treats null as unhandled.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Shared decode buffer, overwritten by each Unmarshal call on this instance.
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
            // All listeners receive the same Data; without any, the notice is logged and dropped.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_message_notice_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // Writes through a new stream; a non-Data argument throws at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // Load, then Init, then the three field reads in Data.Unmarshal.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public UInt16 newmsgnum;
            public UInt16 newreplaynum;

            public Data()
            {
                this.msgid = (UInt16)730;
                this.newmsgnum = (UInt16)0;
                this.newreplaynum = (UInt16)0;
            }

            public Data(UInt16 newmsgnum, UInt16 newreplaynum)
            {
                this.msgid = (UInt16)730;
                this.newmsgnum = newmsgnum;
                this.newreplaynum = newreplaynum;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                // The order msgid, newmsgnum, newreplaynum must match the read order in Unmarshal.
                os.Marshal(this.msgid);
                os.Marshal(this.newmsgnum);
                os.Marshal(this.newreplaynum);

                return os;
            }

            /// <summary>
            /// OS反数据流化
            /// </summary>
            /// <param name="os"></param>

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Each read consumes the next ushort in sequence, so swapping these lines would
                // swap the two counters.
                this.msgid = os.Unmarshal_ushort();
                this.newmsgnum = os.Unmarshal_ushort();
                this.newreplaynum = os.Unmarshal_ushort();
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // Clears and re-initialises the reused _os_ so that each call encodes only the
                // current values.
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
                s.Append(this.newmsgnum).Append(',');
                // With counters 2 and 1, the output is (730,2,1,), ending with a trailing comma.
                s.Append(this.newreplaynum).Append(',');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
