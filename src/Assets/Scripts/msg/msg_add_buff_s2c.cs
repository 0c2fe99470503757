/*
 * Encodes and decodes message 2363, sent from server to client, made of three numbers: roleid,
 * buffid and effectid. Data.Marshal writes msgid as ushort, then roleid as ulong, buffid as uint
 * and effectid as ushort. Data.Unmarshal reads the same types in the same order, so changing one
 * side without the other shifts every later field. The outer class decodes bytes into a fresh
 * Data, dispatches it to listeners in Process, and encodes a Data in Marshal(object).
 */
using msg_common;


//type = s2c
namespace msg_class
{

    public class add_buff_s2c : IProtocol
    {
        /// <summary>
        /// GetMsgId returns this static value; the Data constructors write the same number into
        /// each instance's msgid.
        /// </summary>
        public static readonly ushort MSGID = 2363;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            public ulong roleid;
            public uint buffid;
            public ushort effectid;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                this.msgid = 2363;
                this.roleid = 0;
                this.buffid = 0;
                this.effectid = 0;
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(ulong roleid, uint buffid, ushort effectid)
            {
                this.msgid = 2363;
                this.roleid = roleid;
                this.buffid = buffid;
                this.effectid = effectid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                // base type: ulong
                os.Marshal(roleid);
                // base type: uint
                os.Marshal(buffid);
                // base type: ushort
                os.Marshal(effectid);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // base type: ulong
                roleid = os.Unmarshal_ulong();
                // base type: uint
                buffid = os.Unmarshal_uint();
                // base type: ushort
                effectid = os.Unmarshal_ushort();

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                // Clear and Init reset the reused _os_ so that repeated ToBytes calls do not build
                // up output.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }


            public override string ToString()
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                strBuilder.Append('(');
                // For roleid 5, buffid 7 and effectid 3 this gives (2363,5,7,3,), with each value
                // followed by a comma.
                strBuilder.Append(msgid).Append(',');
                strBuilder.Append(roleid).Append(',');
                strBuilder.Append(buffid).Append(',');
                strBuilder.Append(effectid).Append(',');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // Replace loads the new bytes into the shared ummarshalOct, and Init resets it so
            // reading starts at msgid.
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
            // Listeners are called in the order they were added; if none are registered, the
            // message is logged as an error and discarded.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_buff_s2c no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
    }
}
