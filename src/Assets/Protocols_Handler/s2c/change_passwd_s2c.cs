/*
 * Converts the change-password reply between its Data form and a byte array, and passes decoded
 * replies to whatever handlers have subscribed. Unmarshal creates a fresh Data, loads the incoming
 * bytes into the reused ummarshalOct stream and lets Data read msgid, newpasswd and result in that
 * order; the caller then hands the object to Process. Marshal and Data.ToBytes write the same
 * three fields in the same order, so Data.Marshal and Data.Unmarshal must change together or the
 * two sides will misread each other.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    public class change_passwd_s2c : IProtocol
    {
        public static readonly ushort MSGID = 231;

        /// <summary>
        /// Field-like event that is null while no handler is attached, which is the state Process
        /// checks; adding the same handler twice makes it run twice per message, and removing one
        /// that was never added leaves the list unchanged.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;

        public change_passwd_s2c()
        {
            
        }

        public static ushort GetMsgId()
        {
            return change_passwd_s2c.MSGID;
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
            // With no subscriber the decoded reply is only logged as an error and then dropped, so
            // a reply that arrives before a listener registers is lost rather than queued.
            if(onReciveEvent!=null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "change_passwd_s2c" + " no handle ");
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
            // One ummarshalOct instance serves every call: Replace loads the new bytes into it and
            // Init runs before Data starts reading.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public String newpasswd;/**<  新密码 */
            public ushort result;/**<  返回结果 */
            
            public Data()
            {
                msgid = change_passwd_s2c.MSGID;
                newpasswd = string.Empty;
                result = 0;
                
            }
            
            public Data(String newpasswd, ushort result)
            {
                msgid = change_passwd_s2c.MSGID;
                this.newpasswd = newpasswd;
                this.result = result;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                // Wire layout is a ushort msgid, the newpasswd string, then a ushort result, so
                // result is limited to 0 to 65535.
                os.Marshal(msgid);
                os.Marshal(newpasswd);
                os.Marshal(result);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                newpasswd = os.Unmarshal_string();
                result = os.Unmarshal_ushort();
                
                return os;
            }

            public byte[] ToBytes()
            {
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            /// <summary>
            /// Every field is followed by a comma, including the last one: msgid 231, newpasswd "x"
            /// and result 0 produce "(231,x,0,)".
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(newpasswd).Append(',');
                sb.Append(result).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
