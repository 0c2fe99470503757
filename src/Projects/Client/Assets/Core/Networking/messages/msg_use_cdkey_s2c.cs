/*
 * Decodes and encodes message 552, which carries a byte error number and a list of itemdata
 * rewards. Unmarshal reads bytes through a stream the instance reuses and returns a new Data, and
 * Process passes it to the listeners added with AddReciveListener. On the wire the ushort id comes
 * first, then the error byte, a ushort reward count and that many itemdata records, each of which
 * encodes and decodes itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
    public class use_cdkey_s2c : IProtocol
    {
        /// <summary>
        /// Replace and Init point this shared stream at each new input before reading.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// The Data constructors write the same value into msgid, so keep the two in step.
        /// </summary>
        public static readonly ushort MSGID = 552;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId(){ return MSGID; }

    
        public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
        public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

        /// <summary>
        /// Without any listener, the rewards are not delivered anywhere, and only an error is
        /// logged.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:use_cdkey_s2c" + " no handle ");
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((msg_class.use_cdkey_s2c.Data)(data)).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data protocoldata = new Data();
            ummarshalOct.Replace(stream); ummarshalOct.Init();
            protocoldata.Unmarshal(ummarshalOct);
            return protocoldata;
        }

        public class Data : IMarshal
        {
            public ushort  msgid; /*msg id*/
            public byte  errno; /*错误号*/
            public List<itemdata>  rewards; /*获取的奖励*/
      
            public Data()
            {
                msgid = 552;
                errno = 0;
                rewards=new List<itemdata>();
            }

            /// <summary>
            /// Stores the caller's list as is; a null list throws when Marshal reads its Count.
            /// </summary>
            public Data(byte errno, List<itemdata> rewards)
            {
                msgid = 552;
                this.errno = errno;
                this.rewards = rewards;
            }

             private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.errno);
                // The ushort count limits the list to 65535 rewards.
                os.Marshal((ushort)(this.rewards.Count));
                foreach(itemdata var0 in rewards)
                {
                   // Each reward writes its own fields, which matches the x.Unmarshal call on the
                   // reading side.
                   var0.Marshal(os);

                }

                return os;
            }

            /// <summary>
            /// Expects to run on a freshly constructed Data, since rewards are appended to the list
            /// rather than replacing it.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                errno = os.Unmarshal_byte();
                // A count of 2 creates two itemdata objects, fills each from the stream in turn
                // and adds them in the order received.
                for(int var0=os.Unmarshal_ushort();var0>0;var0--){
                   itemdata x = new itemdata();
                   x.Unmarshal(os);
                   this.rewards.Add(x);
                }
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
            /// Rewards are shown through their own ToString inside brackets, e.g. error 0 with no
            /// rewards gives (552,0,[]).
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.errno).Append(',');
                sb.Append('[');
                foreach (itemdata var0 in rewards)
                {
                    sb.Append(var0).Append(',');
                }
                sb.Append(']');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
