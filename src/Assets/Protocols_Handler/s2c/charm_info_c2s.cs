/*
 * Encodes and decodes the charm-info message: message id, an http_auth block, a ulong playerid and
 * a short type. Both constructors fetch auth from LuaFramework.NetworkManager using MSGID, so the
 * manager has to be available before any Data is built, including the one Unmarshal builds.
 * Marshal writes msgid, auth, playerid and type in that order, and Unmarshal reads them back the
 * same way from the shared ummarshalOct stream. Process forwards decoded objects to the listeners
 * added with AddReciveListener.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 魅力值
    /// </summary>
    public class charm_info_c2s : IProtocol
    {
        public static readonly ushort MSGID = 754;

        private event ProtocolDelegate onReciveEvent;

        public charm_info_c2s()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charm_info_c2s.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charm_info_c2s" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            // A new stream per call keeps each returned array independent of earlier Marshal
            // calls.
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
            public ushort msgid;/**<  协议索引 */
            public http_auth auth;
            /// <summary>
            /// playerid is a ulong, so it takes eight bytes and cannot be negative; type is a
            /// signed short.
            /// </summary>
            public ulong playerid;/**<  被请求玩家的id */
            public short type;/**<  请求数据的类型 */
            
            public Data()
            {
                msgid = charm_info_c2s.MSGID;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                playerid = 0;
                type = 0;
                
            }
            
            public Data(ulong playerid, short type)
            {
                msgid = charm_info_c2s.MSGID;
                // The caller supplies only playerid and type; auth is always looked up for this
                // message id.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.playerid = playerid;
                this.type = type;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(playerid);
                os.Marshal(type);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                // Reads must keep the ulong-then-short order of Marshal; swapping them would
                // misread both values.
                playerid = os.Unmarshal_ulong();
                type = os.Unmarshal_short();
                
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
                sb.Append(auth).Append(',');
                sb.Append(playerid).Append(',');
                // playerid 42 with type 1 prints as "(754,<auth text>,42,1,)".
                sb.Append(type).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
