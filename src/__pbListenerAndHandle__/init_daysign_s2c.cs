/*
 * Decodes and encodes one day-sign message. Incoming bytes go through Unmarshal into a nested Data
 * record, and Process then passes that record to every registered listener. Data holds an item
 * list and two ushort values, and it writes and reads them in one fixed order, so Marshal and
 * Unmarshal must stay mirror images of each other. The outer class keeps a single ummarshalOct
 * buffer that each Unmarshal call refills.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{

    public class init_daysign_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 870
        /// </summary>
        public static readonly ushort MSGID = (ushort)870;
        /// <summary>
        /// Stays null until the first AddReciveListener call, which is the state Process tests for.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Reused by every Unmarshal call on this instance instead of allocating a new stream per
        /// message.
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
            // With no listener, the decoded record is dropped after the error log, so nothing
            // downstream sees it.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_daysign_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // Builds a fresh stream for each call, so this path never touches ummarshalOct.
            // Passing anything other than a Data fails at the cast below.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // The buffer is loaded with the new bytes and Init is called before Data.Unmarshal
            // starts reading fields.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public List<itemdata> items;
            public UInt16 todaysign;
            public UInt16 issign;

            public Data()
            {
                this.msgid = (UInt16)870;
                this.items = new List<itemdata>();
                this.todaysign = (UInt16)0;
                this.issign = (UInt16)0;
            }

            public Data(List<itemdata> items, UInt16 todaysign, UInt16 issign)
            {
                this.msgid = (UInt16)870;
                this.items = items;
                this.todaysign = todaysign;
                this.issign = issign;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // The length goes out as a 16-bit count ahead of the elements, so the list must
                // stay at or below 65535 entries. With three items, this writes 3 and then three
                // itemdata records.
                os.Marshal((UInt16)items.Count);
                foreach (var v in items)
                {
                    os.Marshal(v);
                }
                os.Marshal(this.todaysign);
                os.Marshal(this.issign);

                return os;
            }

            /// <summary>
            /// OS反数据流化
            /// </summary>
            /// <param name="os"></param>

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Reads the count, then that many itemdata records; a count of 0 reads none.
                // Entries are appended, so this relies on the empty list that a fresh Data starts
                // with.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = new msg_class.itemdata();
                    v.Unmarshal(os);
                    this.items.Add(v);
                }
                this.todaysign = os.Unmarshal_ushort();
                this.issign = os.Unmarshal_ushort();
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // Clear and Init run on each call so that bytes from an earlier ToBytes do not
                // carry over.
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
                s.Append('[');
                foreach (var v in this.items)
                {
                    s.Append(v).Append(',');
                }
                // No comma follows the closing bracket. For example, msgid 870, no items,
                // todaysign 5 and issign 1 print as (870,[]5,1,).
                s.Append(']');
                s.Append(this.todaysign).Append(',');
                s.Append(this.issign).Append(',');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
