/*
 * Builds and parses the charm-ranking message, whose payload is just the message id and an
 * http_auth block. The only constructor fetches auth from LuaFramework.NetworkManager for MSGID,
 * so the manager must exist before a Data is made, including the one Unmarshal makes when
 * decoding. Marshal writes msgid then auth, and Unmarshal reads them back in that order from the
 * shared ummarshalOct stream. Decoded objects reach handlers through Process.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 魅力排行榜请求
    /// </summary>
    public class charm_first_rank_c2s : IProtocol
    {
        public static readonly ushort MSGID = 758;

        private event ProtocolDelegate onReciveEvent;

        public charm_first_rank_c2s()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charm_first_rank_c2s.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charm_first_rank_c2s" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            // Each Marshal call writes into a stream of its own, so Marshal calls do not share
            // buffered output.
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
            /// With no payload besides auth there is no parameterized constructor; callers only set
            /// fields afterwards if they need to.
            /// </summary>
            public Data()
            {
                msgid = charm_first_rank_c2s.MSGID;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Auth fills the object obtained in the constructor, and its own Unmarshal decides
                // how many bytes it reads.
                auth.Unmarshal(os);
                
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
                // Prints as "(758,<auth text>,)".
                sb.Append(auth).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
