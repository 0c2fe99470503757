/*
 * Carries the charm-ranking result: message id, a length-prefixed list of firstrank entries, then
 * a uint ranknum. Unmarshal creates a Data, whose constructor starts an empty list, and the
 * decoder reads a ushort count and appends that many firstrank records before reading ranknum.
 * Marshal writes the list's Count as the prefix, so the prefix always matches the entries sent,
 * while ranknum is a separate value the code never checks against it. Process passes the decoded
 * Data to the subscribed handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
    using msg_class;

namespace msg_class
{
    /// <summary>
    /// 魅力排行榜返回
    /// </summary>
    public class charm_first_rank_s2c : IProtocol
    {
        public static readonly ushort MSGID = 759;

        private event ProtocolDelegate onReciveEvent;

        public charm_first_rank_s2c()
        {
            
        }

        public static ushort GetMsgId()
        {
            return charm_first_rank_s2c.MSGID;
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
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:" + "charm_first_rank_s2c" + " no handle ");
        }

        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(System.Object data)
        {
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
            public List<firstrank> rankdata;/**<  头名数据 */
            /// <summary>
            /// This is a separate field carried after the list, and nothing here sets it from
            /// rankdata.Count.
            /// </summary>
            public uint ranknum;/**<  数据数量 */
            
            public Data()
            {
                msgid = charm_first_rank_s2c.MSGID;
                // An empty list is needed here because Unmarshal appends to rankdata rather than
                // replacing it.
                rankdata = new List<firstrank>();
                ranknum = 0;
                
            }
            
            public Data(List<firstrank> rankdata, uint ranknum)
            {
                msgid = charm_first_rank_s2c.MSGID;
                this.rankdata = rankdata;
                this.ranknum = ranknum;
                
            }

            private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                // The entry count goes on the wire as a ushort before the entries, so the list
                // must hold no more than 65535 items to round-trip.
                os.Marshal((ushort)rankdata.Count);
                foreach (var v in rankdata)
                {
                    os.Marshal(v);
                }
                os.Marshal(ranknum);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Counts down from the ushort prefix, so a prefix of 0 reads no entries and goes
                // straight to ranknum, and a prefix of 3 reads three records.
                for( int rankdata_count = os.Unmarshal_ushort(); rankdata_count > 0; --rankdata_count )
                {
                    msg_class.firstrank val = new msg_class.firstrank();
                    val.Unmarshal(os);
                    // Entries are appended, so calling Unmarshal twice on the same Data would
                    // leave both batches in the list.
                    rankdata.Add( val );
                }
                ranknum = os.Unmarshal_uint();
                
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
                sb.Append('[');
                // Each entry is followed by a comma inside the brackets, and no comma comes after
                // ']': two entries with ranknum 2 print as "(759,[a,b,]2,)".
                foreach (var v in rankdata)
                {
                    sb.Append(v).Append(',');
                }
                sb.Append(']');
                sb.Append(ranknum).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        } // end of class Data
            
    }
}
