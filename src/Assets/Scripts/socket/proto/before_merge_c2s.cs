/*
 * Protocol entry for message id 2308. The nested Data carries msgid, ballid and mergeballid as
 * three ushorts, written and read in that order. The outer class adapts Data to IProtocol. Marshal
 * writes a Data through a fresh stream, and Unmarshal decodes bytes through a reused stream.
 * Process hands a decoded object to the registered listeners and logs an error when none is
 * registered.
 */
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
    public class before_merge_c2s : IProtocol
    {
        OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// Data's constructor sets msgid to this same value, so the id is also written as the first
        /// field of the payload.
        /// </summary>
        public static readonly ushort MSGID = 2308;

        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort ballid;
            public ushort mergeballid;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 2308;
                ballid = 0;
                mergeballid = 0;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(ballid);
                os.Marshal(mergeballid);
                return os;
            }

            /// <summary>
            /// Overwrites msgid with what the stream holds, so a decoded Data reports the received
            /// id rather than 2308.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                ballid = os.Unmarshal_ushort();
                mergeballid = os.Unmarshal_ushort();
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
                strBuild.Append(ballid).Append(',');
                strBuild.Append(mergeballid).Append(',');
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

        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:before_merge_c2s no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data item = new Data();
            // ummarshalOct is shared by every Unmarshal call on this instance and is refilled each
            // time.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }
    }
}
