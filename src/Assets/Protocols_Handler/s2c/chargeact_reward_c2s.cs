/*
 * Builds and parses the charge-reward message: message id, an http_auth block obtained from
 * LuaFramework.NetworkManager for MSGID, and a signed 32-bit rewardid. Both constructors fetch the
 * auth block, so the network manager must be available before a Data is created, including the one
 * Unmarshal creates. Marshal writes msgid, auth and rewardid, and Unmarshal reads them back in
 * that order from the shared ummarshalOct stream. Decoded objects reach handlers through Process.
 */
using System;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 领取充值奖励
    /// </summary>
    public class chargeact_reward_c2s : IProtocol
    {
        public static readonly ushort MSGID = 876;

        private event ProtocolDelegate onReciveEvent;

        public chargeact_reward_c2s()
        {
            
        }

        public static ushort GetMsgId()
        {
            return chargeact_reward_c2s.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "chargeact_reward_c2s" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
            // A new stream is used for each call, so Marshal keeps no state between messages,
            // unlike Unmarshal and ToBytes, which reuse their streams.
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
            public ushort msgid;/**<  协议id */
            public http_auth auth;
            /// <summary>
            /// rewardid is an int, not a ushort as in neighbouring messages, so it takes four bytes
            /// and may be negative.
            /// </summary>
            public int rewardid;/**<  奖励ID */
            
            public Data()
            {
                msgid = chargeact_reward_c2s.MSGID;
                // The default constructor already fetches auth; that object is then filled in
                // place when the Data is decoded.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                rewardid = 0;
                
            }
            
            public Data(int rewardid)
            {
                msgid = chargeact_reward_c2s.MSGID;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.rewardid = rewardid;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(rewardid);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                // Read as a signed int to match os.Marshal(rewardid) on an int field; changing
                // either side's width would misalign the stream.
                rewardid = os.Unmarshal_int();
                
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
                // With rewardid 7, the text is "(876,<auth text>,7,)".
                sb.Append(rewardid).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
