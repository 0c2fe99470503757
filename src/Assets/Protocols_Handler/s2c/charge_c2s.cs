/*
 * Encodes and decodes the charge message, whose payload is the message id, an http_auth block and
 * a ushort chargeid. Both Data constructors ask LuaFramework.NetworkManager for the auth block
 * keyed by MSGID, so the manager must be reachable before a Data is built, and that includes the
 * one Unmarshal builds to decode. Marshal writes msgid, auth and chargeid in that order, and
 * Unmarshal reads them back the same way through the shared ummarshalOct stream. Process forwards
 * a decoded object to the listeners added with AddReciveListener.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 充值请求
    /// </summary>
    public class charge_c2s : IProtocol
    {
        public static readonly ushort MSGID = 500;

        private event ProtocolDelegate onReciveEvent;

        public charge_c2s()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charge_c2s.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charge_c2s" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            // The argument is cast to Data, so passing any other type throws InvalidCastException
            // before anything is written.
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
            public ushort msgid;/**<  协议内容 */
            public http_auth auth;
            /// <summary>
            /// Because chargeid is a ushort, it ranges from 0 to 65535 and takes two bytes on the
            /// wire.
            /// </summary>
            public ushort chargeid;/**<  充值id */
            
            public Data()
            {
                msgid = charge_c2s.MSGID;
                // The auth block is not a constructor parameter; it always comes from the network
                // manager for this message id.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                chargeid = 0;
                
            }
            
            public Data(ushort chargeid)
            {
                msgid = charge_c2s.MSGID;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.chargeid = chargeid;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(chargeid);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Decodes into the auth object the constructor already set rather than into a new
                // one, so its contents are overwritten by the incoming bytes.
                auth.Unmarshal(os);
                chargeid = os.Unmarshal_ushort();
                
                return os;
            }

            public byte[] ToBytes()
            {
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
                // Auth is appended through its own ToString, so that segment's text depends on
                // http_auth; with chargeid 3 the output is "(500,<auth text>,3,)".
                sb.Append(auth).Append(',');
                sb.Append(chargeid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
