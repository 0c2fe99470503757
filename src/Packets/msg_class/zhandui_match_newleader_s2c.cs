/*
 * Handles message 958, whose body is the message id and one 64-bit id for the new leader.
 * Unmarshal creates a Data, loads the received bytes into the reused ummarshalOct stream and reads
 * the two fields in order. Process then hands the object to the receive event, or logs an error
 * when nothing is listening. Marshal and ToBytes write the same two fields for the reverse
 * direction.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;

namespace msg_class
{
    public class zhandui_match_newleader_s2c : IProtocol
    {
        OctetsStream ummarshalOct= new OctetsStream();
        public static readonly ushort MSGID = 958;

        public class Data : IMarshal
        {
            public ushort msgid;
            public ulong newleader;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 958;
                // newleader starts at 0 and has meaning only after Unmarshal or the one-argument
                // constructor sets it.
                newleader = 0;
            }


            public Data(
           ulong newleader
            )
            {
                msgid = 958;
                this.newleader = newleader;

            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // This field order is the wire format, msgid and then newleader, and Unmarshal
                // below must mirror it.
                os.Marshal(msgid);
                os.Marshal(newleader);

                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                newleader = os.Unmarshal_ulong();

                return os;
            }

            public byte[] ToBytes()
            {
                // The stream is cleared before Init and Marshal, so bytes from an earlier ToBytes
                // call on this Data are not carried into this one.
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override string ToString()
            {
                StringBuilder strBuild = new StringBuilder();
                strBuild.Append('(');
                {
                    strBuild.Append(msgid).Append(',');
                }
                {
                    // A newleader of 42 prints as "(958,42,)".
                    strBuild.Append(newleader).Append(',');
                }
                strBuild.Append(')');
                return strBuild.ToString();
            }
        }; //end of class Data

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
            // Removing a delegate that was never added leaves the event unchanged.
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
                Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_newleader_s2c no handle ");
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
            // Replace loads this message's bytes into the shared stream, and Init is called before
            // any field is read.
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }


    }//end of class
} // end of namespace
