/*
 * Decodes and encodes message 952, which carries a list of waitting_member entries followed by a
 * ushort startroom value. The list is framed as a ushort count followed by the encoded entries.
 * startroom sits after the last entry, so its position depends on the list's contents. Unmarshal
 * fills a fresh Data from the shared stream, and Process hands it to the receive event's
 * delegates, or logs an error when none are attached.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace msg_class
{
    public class zhandui_match_waiting_s2c : IProtocol
    {
        OctetsStream ummarshalOct= new OctetsStream();
        public static readonly ushort MSGID = 952;

        public class Data : IMarshal
        {
            public ushort msgid;
            public List<waitting_member> members;
            public ushort startroom;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 952;
                // The list starts empty so Unmarshal can append; without it, the first Add would
                // throw NullReferenceException.
                members = new List<waitting_member>();
                startroom = 0;
            }


            /// <summary>
            /// The caller's list is kept by reference, so edits made to it after construction are
            /// encoded by later Marshal calls.
            /// </summary>
            public Data(
           List<waitting_member> members
           , ushort startroom
            )
            {
                msgid = 952;
                this.members = members;
                this.startroom = startroom;

            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                // The count is written as a ushort before the entries; three members write 3 and
                // then three records.
                os.Marshal((ushort)(members.Count));
                foreach (var _v in members)
                {
                    os.Marshal(_v);
                }
                os.Marshal(startroom);

                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // A count of 0 skips the loop, leaving the list empty and going straight on to
                // startroom.
                for (ushort len = os.Unmarshal_ushort(); len>0; --len )
                {
                    // Each entry gets its own object, so the list never holds one reused instance.
                    waitting_member _v = new waitting_member();
                    _v.Unmarshal(os);
                    members.Add(_v);
                }
                startroom = os.Unmarshal_ushort();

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
                {
                    strBuild.Append(msgid).Append(',');
                }
                {
                    // Entries print inside brackets with a comma after each and none after the
                    // closing bracket; an empty list with startroom 1 gives "(952,[]1,)".
                    strBuild.Append('[');
                    foreach (var _v in members)
                    {
                        strBuild.Append(_v).Append(',');
                    }
                    strBuild.Append(']');
                }
                {
                    strBuild.Append(startroom).Append(',');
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
                Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_waiting_s2c no handle ");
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

            // Data() supplies the empty list that Unmarshal appends the decoded entries to.
            Data item = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }


    }//end of class
} // end of namespace
