/*
 * Encodes and decodes message 474, sent from server to client, whose only payload is a ushort
 * clothesid written after msgid. Data.Marshal and Data.Unmarshal handle the two ushorts in the
 * same order. The outer class adapts Data to IProtocol: bytes become a new Data in
 * Unmarshal(byte[]), Process passes it to the registered listeners, and Marshal(object) turns a
 * Data back into bytes.
 */
using msg_common;


//type = s2c
namespace msg_class
{

    public class add_clothes_s2c : IProtocol
    {
        public static readonly ushort MSGID = 474;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            public ushort clothesid;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                // The constructors set msgid to the same value as MSGID; Unmarshal later replaces
                // it with the value read from the bytes.
                this.msgid = 474;
                this.clothesid = 0;
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(ushort clothesid)
            {
                this.msgid = 474;
                this.clothesid = clothesid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                // base type: ushort
                os.Marshal(clothesid);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // base type: ushort
                clothesid = os.Unmarshal_ushort();

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                // The shared _os_ is cleared and reinitialized so that each ToBytes call encodes
                // only this Data.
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
                // For clothesid 12 this gives (474,12,) with a trailing comma.
                strBuilder.Append(clothesid).Append(',');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // Replace and then Init prepare the instance's shared ummarshalOct before
            // Data.Unmarshal reads from it.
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
            // Listeners receive the object in the order they were added; without any listener, an
            // error is logged and nothing else happens.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_clothes_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            // A new stream is made for each call; passing anything but a Data throws at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
    }
}
