/*
 * Defines message 234, a reply that carries only its message id. The outer class converts Data to
 * bytes and back through OctetsStream and forwards decoded objects to the listeners registered
 * with AddReciveListener, or logs an error when none are registered.
 */
using System;
using System.Text;


namespace msg_class
{
    public class out_room_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 234 that the Data constructor writes as its only field.
        /// </summary>
        public static readonly ushort MSGID = (ushort)234;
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
            // Listeners receive the decoded Data. Without any, only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:out_room_s2c no handle ");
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
            // The shared read stream is pointed at this buffer before decoding.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                // msgid is the only field, so a parameterless constructor is all that is needed.
                msgid = (ushort)234;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                // The stored id comes from the bytes, overwriting the constructor's 234.
                this.msgid = os.Unmarshal_ushort();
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
                // Prints (234,) for a Data built here, since msgid is the only value.
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(')');
                return ret.ToString();
            }
        }

    }
}
