/*
 * Encodes and decodes message 456, sent from server to client, whose one payload field skinid is a
 * signed int written after the ushort msgid. Data.Marshal and Data.Unmarshal keep that order. The
 * outer class adapts Data to IProtocol, decoding bytes, dispatching to listeners in Process and
 * encoding with Marshal(object).
 */
using msg_common;


//type = s2c
namespace msg_class
{

    public class add_skin_s2c : IProtocol
    {
        public static readonly ushort MSGID = 456;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            /// <summary>
            /// skinid is signed and is read back with Unmarshal_int, matching the int overload that
            /// Marshal selects.
            /// </summary>
            public int skinid;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                this.msgid = 456;
                this.skinid = 0;
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(int skinid)
            {
                this.msgid = 456;
                this.skinid = skinid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                // base type: int
                os.Marshal(skinid);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // base type: int
                skinid = os.Unmarshal_int();

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                // _os_ is reused across ToBytes calls, so Clear and Init reset it first.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }


            public override string ToString()
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                strBuilder.Append('(');
                strBuilder.Append(msgid).Append(',');
                // For skinid 3 this gives (456,3,).
                strBuilder.Append(skinid).Append(',');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // Replace swaps the bytes into the shared ummarshalOct, and Init resets it so that
            // decoding begins at msgid.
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
            // Listeners get the decoded object in the order they were added; with none, there is
            // an error log and no further action.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_skin_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            // Each call makes a new stream; a non-Data argument fails at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
    }
}
