/*
 * Carries the month-card message, whose payload is only the message id followed by a monthcard
 * record. Unmarshal creates a Data, whose parameterless constructor already allocates an empty
 * monthcard, and that record then reads itself from the shared ummarshalOct stream after msgid.
 * The decoded Data goes through Process to the registered handlers. On the sending side Marshal
 * and Data.ToBytes both write msgid and then state.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 充值月卡
    /// </summary>
    public class charge_monthcard_s2c : IProtocol
    {
        public static readonly ushort MSGID = 793;

        private event ProtocolDelegate onReciveEvent;

        public charge_monthcard_s2c()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charge_monthcard_s2c.MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }

        public void Process(System.Object data)
        {
            if(onReciveEvent!=null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charge_monthcard_s2c" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public System.Object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;/**<  协议ID */
            public monthcard state;/**<  月卡信息 */
            
            public Data()
            {
                msgid = charge_monthcard_s2c.MSGID;
                // State has to exist before Unmarshal runs, because decoding fills this object in
                // place instead of assigning a new one.
                state = new monthcard();
                
            }
            
            public Data(monthcard state)
            {
                msgid = charge_monthcard_s2c.MSGID;
                this.state = state;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(state);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // How many bytes this consumes is decided by monthcard's own Unmarshal, which must
                // mirror the layout os.Marshal(state) produces.
                state.Unmarshal(os);
                
                return os;
            }

            public byte[] ToBytes()
            {
                // Resets the reused _os_ before writing so that repeated ToBytes calls on the same
                // Data do not carry over earlier output.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                // The record is printed through monthcard's ToString, for example "(793,<state
                // text>,)".
                sb.Append(state).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
