/*
 * Encodes and decodes message 934, which carries the message id, a ranknum value and a list of
 * zhdui_rank entries. The list goes on the wire as a 16-bit count followed by each entry's own
 * encoding, and Unmarshal reads the count and then that many entries. Process hands the decoded
 * Data to subscribed handlers.
 */
namespace msg_class {
    using System;
    using System.Collections.Generic;
    using System.Text;
    #pragma warning disable
    public class zhandui_rank_s2c : IProtocol {
        // message 934
        public static readonly System.UInt16 MSGID = 934;
        private event ProtocolDelegate onReciveEvent;

        public static ushort GetMsgId() {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p) {
            onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p) {
            onReciveEvent -= p;
        }

        public void Process(System.Object data) {
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_rank_s2c no handle ");
            }
        }

        public byte[] Marshal(System.Object data) {
            OctetsStream marshalOct = new OctetsStream();
            ((Data)data).Marshal(marshalOct);
            return marshalOct.GetBytes();
        }

        OctetsStream ummarshalOct = new OctetsStream();

        public System.Object Unmarshal(byte[] stream) {
            Data ret = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            ret.Unmarshal(ummarshalOct);
            return ret;
        }

        public class Data :IMarshal
        {
            public ushort msgid;
            public uint ranknum;
            /// <summary>
            /// Starts empty with the default constructor; the second constructor keeps the caller's
            /// list itself, not a copy.
            /// </summary>
            public List<zhdui_rank> ranks;

            private OctetsStream _os_ = new OctetsStream();

            public Data() {
                msgid = 934;
                ranknum = 0;
                ranks = new List<zhdui_rank>();
            }

            public Data(uint ranknum, List<zhdui_rank> ranks) {
                msgid = 934;
                this.ranknum = ranknum;
                this.ranks = ranks;
            }

            public OctetsStream Marshal(OctetsStream os) {
                os.Marshal(msgid);
                os.Marshal(ranknum);
                // The count is cast to ushort, so the list must hold at most 65535 entries for the
                // written count to match the entries that follow.
                os.Marshal((ushort)ranks.Count);
                foreach (zhdui_rank _v_ in ranks) {
                    os.Marshal(_v_);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os) {
                this.msgid = os.Unmarshal_ushort();
                this.ranknum = os.Unmarshal_uint();
                // The count is read once and counted down: a count of 3 decodes three zhdui_rank
                // entries, and a count of 0 decodes none.
                for (int _v_ = os.Unmarshal_ushort(); _v_ > 0; _v_--) {
                    zhdui_rank v;
                    v = new zhdui_rank(); v.Unmarshal(os);
                    // Entries are appended to ranks, so any entries already in the list stay ahead
                    // of the decoded ones.
                    ranks.Add(v);
                }
                return os;
            }

            public byte[] ToBytes() {
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }

            public override String ToString() {
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append("(");
                strBuilder.Append(this.msgid).Append(",");
                strBuilder.Append(this.ranknum).Append(",");
                // With ranknum 5 and two entries A and B, the text is (934,5,[A,B,]).
                strBuilder.Append("[");
                foreach (zhdui_rank _v_ in ranks) {
                    strBuilder.Append(_v_).Append(",");
                }
                strBuilder.Append("]");
                strBuilder.Append(")");
                return strBuilder.ToString();
            }
        }
    }
}
