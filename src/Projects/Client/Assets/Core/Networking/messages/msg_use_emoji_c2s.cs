/*
 * Encodes message 2368, which holds only a signed 32-bit emoji id after the ushort message id,
 * with no auth block. Marshal or Data.ToBytes produce the bytes, and Unmarshal rebuilds a new Data
 * through a stream the instance reuses. Process hands decoded data to the added listeners.
 */
using UnityEngine;

namespace msg_class
{
    public class use_emoji_c2s : IProtocol
    {
        /// <summary>
        /// Each Unmarshal call replaces this stream's contents with the new input before reading.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// The Data constructors set msgid to the same number, so update both together.
        /// </summary>
        public static readonly ushort MSGID = 2368;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId(){ return MSGID; }

    
        public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
        public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

        /// <summary>
        /// Logs an error instead of delivering when no listener is registered.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:use_emoji_c2s" + " no handle ");
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((msg_class.use_emoji_c2s.Data)(data)).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data protocoldata = new Data();
            ummarshalOct.Replace(stream); ummarshalOct.Init();
            protocoldata.Unmarshal(ummarshalOct);
            return protocoldata;
        }

        /// <summary>
        /// The wire layout is the ushort id followed by the int emoji id.
        /// </summary>
        public class Data : IMarshal
        {
            public ushort  msgid; /*msg id*/
            public int  emojiid; /*表情id*/
      
            public Data()
            {
                msgid = 2368;
                emojiid = 0;
            }

            public Data(int emojiid)
            {
                msgid = 2368;
                this.emojiid = emojiid;
            }

             private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// The emoji id goes through the int overload, which matches Unmarshal_int on the
            /// reading side.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.emojiid);

                return os;
            }

            /// <summary>
            /// The reader must consume exactly the id and then the int, in that order.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                emojiid = os.Unmarshal_int();
                return os;
            }

            public byte[] ToBytes()
            {
                _os_.Clear();
                _os_.Init();
                this.Marshal(_os_);
                return _os_.GetBytes();
            }

            /// <summary>
            /// For example, emoji 3 prints as (2368,3,).
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.emojiid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
