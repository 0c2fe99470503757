/*
 * Server-to-client message 788, carrying nothing but its own id. Unmarshal decodes bytes into a
 * Data object through a stream held by the instance. Process hands the decoded object to every
 * registered listener, and Marshal encodes a Data back to bytes.
 */
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
    public class ask_ingame_s2c : IProtocol
    {
        OctetsStream ummarshalOct = new OctetsStream();
        public static readonly ushort MSGID = 788;

        public class Data : IMarshal
        {
            public ushort msgid;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                // This default matches MSGID, so a new Data already carries this message's id.
                msgid = 788;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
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
        /// With no listener registered, the message is dropped and only an error is logged.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:ask_ingame_s2c no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            // data must be a Data instance; any other type makes the cast throw.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data item = new Data();
            // The stream is shared across calls; Replace and then Init reset it, so each call
            // decodes only its own bytes.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }
    }
}
