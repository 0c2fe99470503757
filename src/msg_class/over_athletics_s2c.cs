/*
 * Defines message 2360, a reply that carries lifetime, lifes, money, gold and a list of items
 * after the message id. The outer class converts Data to bytes and back and forwards decoded
 * objects to its listeners. On the wire the list is a 16-bit count followed by each item, and
 * decoding appends to the empty list that the default constructor creates.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{
    public class over_athletics_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 2360 that the Data constructors write first.
        /// </summary>
        public static readonly ushort MSGID = (ushort)2360;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:over_athletics_s2c no handle ");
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
            // Replace and Init point the shared read stream at this buffer before decoding.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public uint lifetime;
            public ushort lifes;
            public uint money;
            public uint gold;
            public List<itemdata> items;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)2360;
                lifetime = 0;
                lifes = (ushort)0;
                money = 0;
                gold = 0;
                items = new List<itemdata>();
            }

            /// <summary>
            /// Stores the given list as is. It must be non-null, because Marshal and ToString read
            /// Count and iterate it.
            /// </summary>
            public Data(uint lifetime, ushort lifes, uint money, uint gold, List<itemdata> items)
            {
                msgid = (ushort)2360;
                this.lifetime = lifetime;
                this.lifes = lifes;
                this.money = money;
                this.gold = gold;
                this.items = items;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // Scalar fields come first, in this fixed order; the item list is last.
                os.Marshal(this.msgid);
                os.Marshal(this.lifetime);
                os.Marshal(this.lifes);
                os.Marshal(this.money);
                os.Marshal(this.gold);
                // The count is sent as 16 bits, so the list must stay at or below 65535 items for
                // the count to match the elements that follow. An empty list writes only a zero
                // count.
                os.Marshal((ushort)this.items.Count);
                foreach (itemdata _v in this.items)
                {
                    os.Marshal(_v);
                }
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.lifetime = os.Unmarshal_uint();
                this.lifes = os.Unmarshal_ushort();
                this.money = os.Unmarshal_uint();
                this.gold = os.Unmarshal_uint();
                // Reads the count once and decodes that many items. For example, a count of 2 runs
                // the body twice and stops when the counter reaches 0. Items are appended, so
                // decoding into a list that is not empty keeps its old entries.
                for (ushort _s = os.Unmarshal_ushort(); _s > 0; _s--)
                {
                    itemdata _v = new itemdata();
                    _v.Unmarshal(os);
                    this.items.Add(_v);
                }
                return os;
            }
            public byte[] ToBytes()
            {
                // The per-object stream is reset before each encoding.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                // The items are printed in brackets after the scalar fields. An all-zero Data with
                // no items gives (2360,0,0,0,0,[]).
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.lifetime).Append(',');
                ret.Append(this.lifes).Append(',');
                ret.Append(this.money).Append(',');
                ret.Append(this.gold).Append(',');
                ret.Append('[');
                foreach (itemdata _v in this.items)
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
