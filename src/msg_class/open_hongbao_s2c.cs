/*
 * Defines message 2361, a reply that carries hongbaotime, hongbaobi, level, broadcast_roleid and
 * broadcast_hongbaobi after the message id. The outer class converts Data to bytes and back and
 * forwards decoded objects to its listeners. Reading depends entirely on field order and width:
 * each field must be read with the same type, in the same place, as it was written.
 */
using System;
using System.Text;


namespace msg_class
{
    public class open_hongbao_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 2361 that every Data constructor stores, since msgid is the first field
        /// written.
        /// </summary>
        public static readonly ushort MSGID = (ushort)2361;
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
            // Listeners receive the decoded Data. With none attached, only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:open_hongbao_s2c no handle ");
        }
        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(object data)
        {
            // Each outgoing message uses a new stream. A non-Data argument makes the cast throw.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // The reused read stream is reset to this buffer before decoding starts.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public uint hongbaotime;
            public uint hongbaobi;
            public ushort level;
            public ulong broadcast_roleid;
            public uint broadcast_hongbaobi;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)2361;
                hongbaotime = 0;
                hongbaobi = 0;
                level = (ushort)0;
                broadcast_roleid = 0;
                broadcast_hongbaobi = 0;
            }

            public Data(uint hongbaotime, uint hongbaobi, ushort level, ulong broadcast_roleid, uint broadcast_hongbaobi)
            {
                msgid = (ushort)2361;
                this.hongbaotime = hongbaotime;
                this.hongbaobi = hongbaobi;
                this.level = level;
                this.broadcast_roleid = broadcast_roleid;
                this.broadcast_hongbaobi = broadcast_hongbaobi;
            }

            /// <summary>
            /// Wire layout: ushort msgid, uint hongbaotime, uint hongbaobi, ushort level, ulong
            /// broadcast_roleid, uint broadcast_hongbaobi.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.hongbaotime);
                os.Marshal(this.hongbaobi);
                os.Marshal(this.level);
                os.Marshal(this.broadcast_roleid);
                os.Marshal(this.broadcast_hongbaobi);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Each read must match the width used in Marshal. Reading level as anything other
                // than ushort would shift broadcast_roleid and every field after it.
                this.msgid = os.Unmarshal_ushort();
                this.hongbaotime = os.Unmarshal_uint();
                this.hongbaobi = os.Unmarshal_uint();
                this.level = os.Unmarshal_ushort();
                // broadcast_roleid is the only 64-bit field, read with Unmarshal_ulong to match
                // the ulong that Marshal writes.
                this.broadcast_roleid = os.Unmarshal_ulong();
                this.broadcast_hongbaobi = os.Unmarshal_uint();
                return os;
            }
            public byte[] ToBytes()
            {
                // The per-object stream is reset so that each call returns only the current
                // encoding.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                // Prints all six values in wire order, each with a trailing comma. For example, an
                // all-zero Data gives (2361,0,0,0,0,0,).
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.hongbaotime).Append(',');
                ret.Append(this.hongbaobi).Append(',');
                ret.Append(this.level).Append(',');
                ret.Append(this.broadcast_roleid).Append(',');
                ret.Append(this.broadcast_hongbaobi).Append(',');
                ret.Append(')');
                return ret.ToString();
            }
        }

    }
}
