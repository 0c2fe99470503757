/*
 * Decodes and encodes message 954, which reports a score, a rank number and two member lists, one
 * of zhdui_member entries and one of match_member entries. Each list goes on the wire as a ushort
 * count followed by that many encoded entries. Marshal and Unmarshal walk score, rankno, members
 * and matmembers in the same order. Unmarshal fills a fresh Data from the shared ummarshalOct
 * stream, and Process hands it to the receive event's delegates, or logs an error when none is
 * attached.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

namespace msg_class
{
    public class zhandui_match_out_waiting_s2c : IProtocol
    {
        OctetsStream ummarshalOct= new OctetsStream();
        public static readonly ushort MSGID = 954;

        public class Data : IMarshal
        {
            public ushort msgid;
            public uint score;
            public uint rankno;
            public List<zhdui_member> members;
            public List<match_member> matmembers;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 954;
                score = 0;
                rankno = 0;
                // The lists start empty so that Unmarshal can append to them.
                members = new List<zhdui_member>();
                matmembers = new List<match_member>();
            }


            /// <summary>
            /// The lists are stored by reference, not copied, so changes the caller makes
            /// afterwards show up when this Data is marshalled.
            /// </summary>
            public Data(
           uint score
           , uint rankno
           , List<zhdui_member> members
           , List<match_member> matmembers
            )
            {
                msgid = 954;
                this.score = score;
                this.rankno = rankno;
                this.members = members;
                this.matmembers = matmembers;

            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(score);
                os.Marshal(rankno);
                // The count is cast to ushort and written as a 16-bit value; a list of 3 writes 3
                // and then three entries.
                os.Marshal((ushort)(members.Count));
                foreach (var _v in members)
                {
                    os.Marshal(_v);
                }
                os.Marshal((ushort)(matmembers.Count));
                foreach (var _v in matmembers)
                {
                    os.Marshal(_v);
                }

                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                score = os.Unmarshal_uint();
                rankno = os.Unmarshal_uint();
                // The count is read once and then decremented to 0, so a count of 0 skips the loop
                // and leaves the list empty.
                for (ushort len = os.Unmarshal_ushort(); len>0; --len )
                {
                    // Each entry gets a new object because it is added to the list and must not be
                    // overwritten by the next read.
                    zhdui_member _v = new zhdui_member();
                    _v.Unmarshal(os);
                    members.Add(_v);
                }
                // The second count starts right after the last zhdui_member, so a wrong entry size
                // in the first loop shifts every later field.
                for (ushort len = os.Unmarshal_ushort(); len>0; --len )
                {
                    match_member _v = new match_member();
                    _v.Unmarshal(os);
                    matmembers.Add(_v);
                }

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
                    strBuild.Append(score).Append(',');
                }
                {
                    strBuild.Append(rankno).Append(',');
                }
                {
                    // Lists print inside brackets with a comma after each entry and none after the
                    // bracket; score 10, rank 2 and two empty lists give "(954,10,2,[][])".
                    strBuild.Append('[');
                    foreach (var _v in members)
                    {
                        strBuild.Append(_v).Append(',');
                    }
                    strBuild.Append(']');
                }
                {
                    strBuild.Append('[');
                    foreach (var _v in matmembers)
                    {
                        strBuild.Append(_v).Append(',');
                    }
                    strBuild.Append(']');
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
                Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_match_out_waiting_s2c no handle ");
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

            // Data() supplies the empty lists that Unmarshal then appends to.
            Data item = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }


    }//end of class
} // end of namespace
