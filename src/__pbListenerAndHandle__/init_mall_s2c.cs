/*
 * Converts the mall message between bytes and a nested Data record of msgid plus a list of mall
 * entries. Unmarshal refills the shared ummarshalOct buffer and decodes into a fresh Data, and
 * Process forwards the result to the registered listeners. The list is stored as a 16-bit count
 * followed by the entries, and the write and read sides must agree on this order.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{

    public class init_mall_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 590
        /// </summary>
        public static readonly ushort MSGID = (ushort)590;
        /// <summary>
        /// Stays null until a listener subscribes, which Process checks.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Refilled by each Unmarshal call instead of being allocated anew.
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
            // Delivers to every subscriber; with none, it only writes an error log.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_mall_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // A new stream per call; a non-Data argument fails at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // Bytes are loaded before Init, and both happen before decoding.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public List<mall> data;

            public Data()
            {
                this.msgid = (UInt16)590;
                this.data = new List<mall>();
            }

            public Data(List<mall> data)
            {
                this.msgid = (UInt16)590;
                this.data = data;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // At most 65535 entries fit the 16-bit count. With one entry, this writes 1 and
                // then that entry.
                os.Marshal((UInt16)data.Count);
                foreach (var v in data)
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
                // Reads one mall per counted entry, and none when the count is 0. Entries are
                // appended to the list the constructor created.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = new msg_class.mall();
                    v.Unmarshal(os);
                    this.data.Add(v);
                }
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // Resets _os_ so that repeated calls do not return accumulated bytes.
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
                foreach (var v in this.data)
                {
                    s.Append(v).Append(',');
                }
                // An empty mall list prints as (590,[]).
                s.Append(']');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
