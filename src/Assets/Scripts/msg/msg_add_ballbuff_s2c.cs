/*
 * Encodes and decodes message 2385, sent from server to client with a buffid, an effectid and two
 * lists. The nested Data holds the fields and writes or reads them in one fixed order on an
 * OctetsStream, and the outer class adapts it to IProtocol. Incoming bytes go through
 * Unmarshal(byte[]) into a new Data. Process then hands that Data to the listeners registered with
 * AddReciveListener, and if there are none the message is only logged as an error.
 */
using msg_common;


//type = s2c
namespace msg_class
{

    public class add_ballbuff_s2c : IProtocol
    {
        /// <summary>
        /// Must match the msgid that the Data constructors assign: GetMsgId reports this static
        /// value, while the bytes carry the instance field.
        /// </summary>
        public static readonly ushort MSGID = 2385;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            public uint buffid;
            public ushort effectid;
            /// <summary>
            /// Starts empty in the parameterless constructor, and Unmarshal appends to it, so
            /// reading twice into one Data would keep the entries from the first read.
            /// </summary>
            public System.Collections.Generic.List<ushort> balls;
            public System.Collections.Generic.List<replace_buff> delbuffs;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                this.msgid = 2385;
                this.buffid = 0;
                this.effectid = 0;
                this.balls = new System.Collections.Generic.List<ushort>();
                this.delbuffs = new System.Collections.Generic.List<replace_buff>();
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(uint buffid, ushort effectid, 
                System.Collections.Generic.List<ushort> balls, 
                System.Collections.Generic.List<replace_buff> delbuffs)
            {
                this.msgid = 2385;
                this.buffid = buffid;
                this.effectid = effectid;
                // Both lists are kept by reference, not copied, so later edits by the caller
                // change what Marshal writes; a null list makes Marshal throw when it reads Count.
                this.balls = balls;
                this.delbuffs = delbuffs;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                os.Marshal(buffid);
                os.Marshal(effectid);
                // Each list goes out as a ushort count followed by its entries, and Unmarshal
                // loops on that count, so both methods must keep this order.
                os.Marshal((ushort)balls.Count);
                foreach (var __v in balls)
                {
                    // base type: ushort
                    os.Marshal(__v);
                }
                os.Marshal((ushort)delbuffs.Count);
                foreach (var __v in delbuffs)
                {
                    // object: replace_buff type=bean

                    os.Marshal(__v);
                }

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // base type: uint
                buffid = os.Unmarshal_uint();
                // base type: ushort
                effectid = os.Unmarshal_ushort();
                // container order ushort
                for (int __size = os.Unmarshal_ushort(); __size > 0; --__size)
                {
                    // base type: ushort
                    ushort val = os.Unmarshal_ushort();
                    balls.Add(val);

                }
                // container order ushort
                for (int __size = os.Unmarshal_ushort(); __size > 0; --__size)
                {
                    // object: replace_buff type=bean

                    replace_buff val = new replace_buff();
                    // Each replace_buff reads its own fields from the shared stream, which leaves
                    // the position at the next entry.
                    val.Unmarshal(os);
                    delbuffs.Add(val);

                }

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                // _os_ is reused by every ToBytes call on this Data, so Clear and Init run first
                // to drop earlier output.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }


            /// <summary>
            /// For buffid 7, effectid 3, balls 1 and 2 and no delbuffs this gives
            /// (2385,7,3,[1,2,][]): scalars and list entries get a trailing comma, but the closing
            /// brackets do not.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                strBuilder.Append('(');
                strBuilder.Append(msgid).Append(',');
                strBuilder.Append(buffid).Append(',');
                strBuilder.Append(effectid).Append(',');
                strBuilder.Append('[');
                foreach (ushort v in balls)
                {
                    strBuilder.Append(v).Append(',');
                }
                strBuilder.Append(']');
                strBuilder.Append('[');
                foreach (replace_buff v in delbuffs)
                {
                    strBuilder.Append(v).Append(',');
                }
                strBuilder.Append(']');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // ummarshalOct is shared by all calls on this instance; Replace loads the new bytes
            // and Init resets reading so that Data.Unmarshal starts at msgid.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }
        private event ProtocolDelegate onReciveEvent;
        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_ballbuff_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            // A new stream is made for each call, unlike in ToBytes; any argument that is not a
            // Data throws at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
    }
}
