/*
 * Encodes and decodes message 924, whose body is only the 16-bit message id. Unmarshal fills a new
 * Data through a reused stream, Process hands it to subscribed handlers, and Marshal or ToBytes
 * write it back out.
 */
namespace msg_class {
    using System;
    using System.Text;
    #pragma warning disable
    public class zhandui_out_s2c : IProtocol {
        // message 924
        public static readonly System.UInt16 MSGID = 924;
        private event ProtocolDelegate onReciveEvent;

        public static ushort GetMsgId() {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p) {
            onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p) {
            onReciveEvent -= p;
        }

        public void Process(System.Object data) {
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                // Without a handler, the message is dropped after this log entry; no exception is
                // raised.
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_out_s2c no handle ");
            }
        }

        public byte[] Marshal(System.Object data) {
            OctetsStream marshalOct = new OctetsStream();
            ((Data)data).Marshal(marshalOct);
            return marshalOct.GetBytes();
        }

        OctetsStream ummarshalOct = new OctetsStream();

        public System.Object Unmarshal(byte[] stream) {
            Data ret = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            ret.Unmarshal(ummarshalOct);
            return ret;
        }

        public class Data :IMarshal
        {
            public ushort msgid;

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// With no other fields, this constructor is the only one and only sets msgid.
            /// </summary>
            public Data() {
                msgid = 924;
            }

            public OctetsStream Marshal(OctetsStream os) {
                os.Marshal(msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os) {
                // The value read from the stream replaces 924 unchecked, so Data holds whatever id
                // the bytes carry.
                this.msgid = os.Unmarshal_ushort();
                return os;
            }

            public byte[] ToBytes() {
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override String ToString() {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("(");
                strBuilder.Append(this.msgid).Append(",");
                // For a default Data, ToString yields (924,).
                strBuilder.Append(")");
                return strBuilder.ToString();
            }
        }
    }
}
