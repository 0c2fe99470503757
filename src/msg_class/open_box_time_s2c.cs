/*
 * Defines message 418, a reply that gives a slot number and a boxendtime value after the message
 * id. The outer class converts between Data and bytes, reusing one read stream per instance, and
 * Process passes each decoded Data to its listeners. Unlike the matching request, this payload
 * carries no auth value, so building a Data here makes no call to NetworkManager.
 */
using System;
using System.Text;


namespace msg_class
{
    public class open_box_time_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 418 that the Data constructors write first.
        /// </summary>
        public static readonly ushort MSGID = (ushort)418;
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
            // If no listener is attached, the reply is dropped and only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:open_box_time_s2c no handle ");
        }
        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(object data)
        {
            // Uses a new stream for each outgoing message. Passing a non-Data object makes the
            // cast throw.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // The shared read stream is reset to the new buffer before any field is decoded.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort slot;
            public uint boxendtime;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)418;
                slot = (ushort)0;
                boxendtime = 0;
            }

            public Data(ushort slot, uint boxendtime)
            {
                msgid = (ushort)418;
                this.slot = slot;
                this.boxendtime = boxendtime;
            }

            /// <summary>
            /// Writes msgid, slot and boxendtime in that order; Unmarshal reads them back in the
            /// same order, so both must change together.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.slot);
                os.Marshal(this.boxendtime);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.slot = os.Unmarshal_ushort();
                // boxendtime is read as an unsigned 32-bit value, matching the uint that Marshal
                // writes.
                this.boxendtime = os.Unmarshal_uint();
                return os;
            }
            public byte[] ToBytes()
            {
                // The per-object stream is cleared first so that earlier output does not carry
                // over.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                // For example, slot 2 and boxendtime 100 print as (418,2,100,) with a comma after
                // each value.
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.slot).Append(',');
                ret.Append(this.boxendtime).Append(',');
                ret.Append(')');
                return ret.ToString();
            }
        }

    }
}
