/*
 * Translates the lottery message between bytes and a nested Data record of msgid, a ushort, two
 * uint times and one embedded protolucklottery. Unmarshal refills the instance's shared
 * ummarshalOct buffer and decodes into a fresh Data, and Process then passes the result to every
 * registered listener. There are no lists here: every field is read and written in one fixed
 * sequence, with the embedded record last, so both directions must keep that order.
 */
using System;
using System.Text;


namespace msg_class
{
    public class init_luck_lottery_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 880
        /// </summary>
        public static readonly ushort MSGID = (ushort)880;
        /// <summary>
        /// Null when no listener is attached, which is the case Process reports as an error.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Reused for every decode on this instance.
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
            // All attached delegates get the decoded object; otherwise the message is only logged.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_luck_lottery_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // Encodes through a new stream; passing anything other than a Data throws at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // The stream is loaded first and initialised second, before Data reads from it.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public UInt16 lotteryitem;
            public UInt32 starttime;
            public UInt32 endtime;
            public protolucklottery pdatas;

            public Data()
            {
                this.msgid = (UInt16)880;
                this.lotteryitem = (UInt16)0;
                this.starttime = (UInt32)0;
                this.endtime = (UInt32)0;
                this.pdatas = new protolucklottery();
            }

            public Data(UInt16 lotteryitem, UInt32 starttime, UInt32 endtime, protolucklottery pdatas)
            {
                this.msgid = (UInt16)880;
                this.lotteryitem = lotteryitem;
                this.starttime = starttime;
                this.endtime = endtime;
                this.pdatas = pdatas;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.lotteryitem);
                // The times are uint here, and Unmarshal reads them back with Unmarshal_uint, so
                // the two widths must match.
                os.Marshal(this.starttime);
                os.Marshal(this.endtime);
                // The embedded record follows endtime with no count or length before it, so
                // Unmarshal reads it in place at that position.
                os.Marshal(this.pdatas);

                return os;
            }

            /// <summary>
            /// OS反数据流化
            /// </summary>
            /// <param name="os"></param>

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.lotteryitem = os.Unmarshal_ushort();
                this.starttime = os.Unmarshal_uint();
                this.endtime = os.Unmarshal_uint();
                // Fills the protolucklottery that already sits in pdatas rather than creating a
                // new one. The default constructor supplies that object, but a Data built with a
                // null pdatas would throw here.
                this.pdatas.Unmarshal(os);
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // Resets the reused _os_ so that each ToBytes call holds only this record.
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
                s.Append(this.lotteryitem).Append(',');
                s.Append(this.starttime).Append(',');
                s.Append(this.endtime).Append(',');
                // The embedded record is appended through its own ToString, followed by a trailing
                // comma before the closing parenthesis.
                s.Append(this.pdatas).Append(',');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
