/*
 * Defines message 415, an outgoing request whose payload is an auth value and a slot number,
 * written after the message id. The outer class marshals a Data to bytes, unmarshals bytes into a
 * fresh Data, and passes decoded objects to its listeners through Process. Every Data constructor,
 * including the one Unmarshal uses, asks NetworkManager for the auth value of id 415. Marshal and
 * Unmarshal must keep the same field order: msgid, auth, slot.
 */
using System;
using System.Text;
using LuaFramework;


namespace msg_class
{
    public class open_box_c2s : IProtocol
    {
        /// <summary>
        /// Marshal sends msgid as the first field, so this value must match the 415 that the Data
        /// constructors store.
        /// </summary>
        public static readonly ushort MSGID = (ushort)415;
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
            // Listeners receive the decoded object as an object, and each one casts it back to
            // Data. If no listener is attached, the message is dropped and only an error is
            // logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:open_box_c2s no handle ");
        }
        /// <summary>
        /// A single stream per handler instance is reused across Unmarshal calls instead of
        /// allocating a new one each time.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(object data)
        {
            // Each outgoing message gets its own stream, so Marshal does not touch the shared read
            // stream. A data object that is not a Data makes the cast throw.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // Replace and then Init point the shared stream at the new buffer before any field is
            // read, so bytes left over from an earlier call are not read.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort slot;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)415;
                // The auth value is fetched here for id 415, so even a Data built only to receive
                // bytes calls into NetworkManager.
                auth = NetworkManager.Instance().GetHttpAuth(this.msgid);
                slot = (ushort)0;
            }

            public Data(ushort slot)
            {
                msgid = (ushort)415;
                auth = NetworkManager.Instance().GetHttpAuth(this.msgid);
                this.slot = slot;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.slot);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the auth object that the constructor already set rather than creating one,
                // so that object must not be null.
                this.auth.Unmarshal(os);
                this.slot = os.Unmarshal_ushort();
                return os;
            }
            public byte[] ToBytes()
            {
                // The per-object stream is reset before each use, so repeated ToBytes calls return
                // only the current fields.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                // Every value gets a trailing comma, e.g. slot 3 gives (415,<auth>,3,).
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.auth).Append(',');
                ret.Append(this.slot).Append(',');
                ret.Append(')');
                return ret.ToString();
            }
        }
    } 
}
