/*
 * Encodes and decodes request message 933, whose body is the message id followed by an http_auth
 * value. Process sends incoming data to subscribed handlers, or logs an error when there are none.
 * Data writes msgid and then auth, and Unmarshal reads them back in the same order from one stream
 * shared across calls on the protocol object.
 */
namespace msg_class {
    using System;
    using System.Text;
    #pragma warning disable
    public class zhandui_rank_c2s : IProtocol {
        // message 933
        public static readonly System.UInt16 MSGID = 933;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_rank_c2s no handle ");
            }
        }

        public byte[] Marshal(System.Object data) {
            // A new stream is made for every Marshal call, so separate calls never write into the
            // same stream.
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
            public http_auth auth;

            private OctetsStream _os_ = new OctetsStream();

            public Data() {
                msgid = 933;
                // auth is fetched from the network manager by message id whenever a Data is built,
                // including inside Unmarshal.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
            }

            public OctetsStream Marshal(OctetsStream os) {
                os.Marshal(msgid);
                os.Marshal(auth);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os) {
                this.msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                return os;
            }

            public byte[] ToBytes() {
                _os_.Clear();
                // Clear and Init prepare the reused _os_ before each write; Marshal then appends
                // msgid and auth.
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override String ToString() {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("(");
                strBuilder.Append(this.msgid).Append(",");
                // auth is shown through its own ToString, between msgid and a trailing comma.
                strBuilder.Append(this.auth).Append(",");
                strBuilder.Append(")");
                return strBuilder.ToString();
            }
        }
    }
}
