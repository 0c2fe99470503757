/*
 * Client request for a page of the attention list, plus its protocol handler. Data carries the
 * message ID, an auth block taken from NetworkManager when Data is built, the start position, the
 * entry count and an update state. The handler turns a Data into bytes in Marshal and rebuilds one
 * from bytes in Unmarshal through a reused stream. Process passes a decoded object to the
 * registered listeners, or logs an error when none is registered.
 */
using System;
using System.Text;
using UnityEngine;
using LuaFramework;

namespace msg_class
{
    public class attention_list_c2s : IProtocol
    {
        /// <summary>
        /// Reused by every Unmarshal call on this handler; each call replaces its contents with the
        /// new bytes.
        /// </summary>
        OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// Same ID as the default of Data.msgid.
        /// </summary>
        public static readonly ushort MSGID = 652;

        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public uint startid;
            public uint listnum;
            public ushort updatestate;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 652;
                // Built with msgid already set, so the auth is requested for ID 652. Every new
                // Data, including the one made in Unmarshal, calls NetworkManager.
                auth = NetworkManager.Instance().GetHttpAuth(this.msgid);
                startid = 0;
                listnum = 0;
                updatestate = 0;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(startid);
                os.Marshal(listnum);
                os.Marshal(updatestate);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Decodes into the auth object the constructor obtained.
                auth.Unmarshal(os);
                startid = os.Unmarshal_uint();
                listnum = os.Unmarshal_uint();
                updatestate = os.Unmarshal_ushort();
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
                StringBuilder strBuild = new StringBuilder();
                strBuild.Append('(');
                strBuild.Append(msgid).Append(',');
                strBuild.Append(auth).Append(',');
                strBuild.Append(startid).Append(',');
                strBuild.Append(listnum).Append(',');
                strBuild.Append(updatestate).Append(',');
                strBuild.Append(')');
                return strBuild.ToString();
            }
        }

        public static UInt16 GetMsgId()
        {
            return MSGID;
        }

        event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }

        /// <summary>
        /// With no listener the message is only logged and then dropped.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:attention_list_c2s no handle ");
            }
        }

        /// <summary>
        /// Anything other than a Data fails the cast with an InvalidCastException.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // A new Data is made per call, so returned objects are not shared between messages.
            Data item = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }
    }
}
