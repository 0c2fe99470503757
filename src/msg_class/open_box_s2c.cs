/*
 * Defines message 416, a reply that carries a type, a result code, a list of items and a list of
 * exchanges. The outer class converts Data to bytes and back, reusing one read stream per
 * instance. Process forwards each decoded object to the registered listeners. On the wire each
 * list is a 16-bit count followed by its elements, and decoding appends to the empty lists that
 * the default constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{
    public class open_box_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 416 that the Data constructors write as the first field.
        /// </summary>
        public static readonly ushort MSGID = (ushort)416;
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
            // Without a listener the reply is discarded and only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:open_box_s2c no handle ");
        }
        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // Replace and Init prepare the shared stream for this buffer before Data reads it.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort type;
            public uint result;
            public List<itemdata> items;
            public List<exchange> exchanges;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)416;
                type = (ushort)0;
                result = 0;
                items = new List<itemdata>();
                exchanges = new List<exchange>();
            }

            /// <summary>
            /// Stores the caller's lists as given. Both must be non-null, because Marshal and
            /// ToString read Count and iterate them.
            /// </summary>
            public Data(ushort type, uint result, List<itemdata> items, List<exchange> exchanges)
            {
                msgid = (ushort)416;
                this.type = type;
                this.result = result;
                this.items = items;
                this.exchanges = exchanges;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.type);
                os.Marshal(this.result);
                // The count is written as 16 bits, so a list must hold at most 65535 entries for
                // the count to match the elements that follow. An empty list writes only a zero
                // count.
                os.Marshal((ushort)this.items.Count);
                foreach (itemdata _v in this.items)
                {
                    os.Marshal(_v);
                }
                os.Marshal((ushort)this.exchanges.Count);
                foreach (exchange _v in this.exchanges)
                {
                    os.Marshal(_v);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.type = os.Unmarshal_ushort();
                this.result = os.Unmarshal_uint();
                // Reads the count once, then decodes that many items: a count of 3 runs the body
                // with 3, 2 and 1, then stops at 0. Entries are appended, so a Data that already
                // held items would keep them.
                for (ushort _s = os.Unmarshal_ushort(); _s > 0; _s--)
                {
                    itemdata _v = new itemdata();
                    _v.Unmarshal(os);
                    this.items.Add(_v);
                }
                // Exchanges follow the items immediately on the wire, so this loop must stay after
                // the items loop, in the order Marshal writes them.
                for (ushort _s = os.Unmarshal_ushort(); _s > 0; _s--)
                {
                    exchange _v = new exchange();
                    _v.Unmarshal(os);
                    this.exchanges.Add(_v);
                }
                return os;
            }
            public byte[] ToBytes()
            {
                // The per-object stream is reset first so that earlier output is not returned
                // again.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.type).Append(',');
                ret.Append(this.result).Append(',');
                // Lists are printed in brackets with a comma after each element. For example, type
                // 1, result 0 and two empty lists give (416,1,0,[][]).
                ret.Append('[');
                foreach (itemdata _v in this.items)
                {
                    ret.Append(_v).Append(',');
                }
                ret.Append(']');
                ret.Append('[');
                foreach (exchange _v in this.exchanges)
                {
                    ret.Append(_v).Append(',');
                }
                ret.Append(']');
                ret.Append(')');
                return ret.ToString();
            }
        }

    }
}
