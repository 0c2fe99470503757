/*
 * Encodes and decodes message 920. After the message id come a 64-bit zhanduiid, the name, icon
 * and notice, several 16-bit counters, then a counted list of zhdui_honor entries and finally the
 * leader string. Unmarshal fills a new Data through a reused stream, and Process hands it to the
 * subscribed handlers. Marshal and Unmarshal must list the fields in exactly the same order,
 * because nothing on the wire names them.
 */
namespace msg_class {
    using System;
    using System.Collections.Generic;
    using System.Text;
    #pragma warning disable
    public class zhandui_view_s2c : IProtocol {
        // message 920
        public static readonly System.UInt16 MSGID = 920;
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
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_view_s2c no handle ");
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
            public ulong zhanduiid;
            public string name;
            public ushort icon;
            public string notice;
            public ushort level;
            public ushort curnum;
            public ushort maxnum;
            public ushort score;
            public ushort rankno;
            public ushort fansnum;
            public List<zhdui_honor> honors;
            /// <summary>
            /// leader is declared, written and read last, after the honors list.
            /// </summary>
            public string leader;

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// Strings start as string.Empty and honors as an empty list, so a default Data has no
            /// null fields to marshal or print.
            /// </summary>
            public Data() {
                msgid = 920;
                zhanduiid = 0;
                name = string.Empty;
                icon = 0;
                notice = string.Empty;
                level = 0;
                curnum = 0;
                maxnum = 0;
                score = 0;
                rankno = 0;
                fansnum = 0;
                honors = new List<zhdui_honor>();
                leader = string.Empty;
            }

            /// <summary>
            /// Takes every field but msgid, which is fixed at 920; honors is stored as the caller's
            /// list, not copied.
            /// </summary>
            public Data(ulong zhanduiid, string name, ushort icon, string notice, ushort level, ushort curnum, ushort maxnum, ushort score, ushort rankno, ushort fansnum, List<zhdui_honor> honors, string leader) {
                msgid = 920;
                this.zhanduiid = zhanduiid;
                this.name = name;
                this.icon = icon;
                this.notice = notice;
                this.level = level;
                this.curnum = curnum;
                this.maxnum = maxnum;
                this.score = score;
                this.rankno = rankno;
                this.fansnum = fansnum;
                this.honors = honors;
                this.leader = leader;
            }

            public OctetsStream Marshal(OctetsStream os) {
                os.Marshal(msgid);
                os.Marshal(zhanduiid);
                // name and notice are strings placed between numeric fields, so each must be
                // decoded in its own place before the next number is read.
                os.Marshal(name);
                os.Marshal(icon);
                os.Marshal(notice);
                os.Marshal(level);
                os.Marshal(curnum);
                os.Marshal(maxnum);
                os.Marshal(score);
                os.Marshal(rankno);
                os.Marshal(fansnum);
                // honors is written as a ushort count followed by each entry, so it must hold at
                // most 65535 entries; leader follows the last entry.
                os.Marshal((ushort)honors.Count);
                foreach (zhdui_honor _v_ in honors) {
                    os.Marshal(_v_);
                }
                os.Marshal(leader);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os) {
                // msgid is taken from the stream unchecked and replaces the 920 set by the
                // constructor.
                this.msgid = os.Unmarshal_ushort();
                this.zhanduiid = os.Unmarshal_ulong();
                this.name = os.Unmarshal_string();
                this.icon = os.Unmarshal_ushort();
                this.notice = os.Unmarshal_string();
                this.level = os.Unmarshal_ushort();
                this.curnum = os.Unmarshal_ushort();
                this.maxnum = os.Unmarshal_ushort();
                this.score = os.Unmarshal_ushort();
                this.rankno = os.Unmarshal_ushort();
                this.fansnum = os.Unmarshal_ushort();
                // Reads the count once and decodes that many zhdui_honor entries, so a count of 2
                // gives two entries before leader is read.
                for (int _v_ = os.Unmarshal_ushort(); _v_ > 0; _v_--) {
                    zhdui_honor v;
                    v = new zhdui_honor(); v.Unmarshal(os);
                    // Decoded entries are appended, so any entries already in honors stay ahead of
                    // them.
                    honors.Add(v);
                }
                this.leader = os.Unmarshal_string();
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
                strBuilder.Append(this.zhanduiid).Append(",");
                strBuilder.Append(this.name).Append(",");
                strBuilder.Append(this.icon).Append(",");
                strBuilder.Append(this.notice).Append(",");
                strBuilder.Append(this.level).Append(",");
                strBuilder.Append(this.curnum).Append(",");
                strBuilder.Append(this.maxnum).Append(",");
                strBuilder.Append(this.score).Append(",");
                strBuilder.Append(this.rankno).Append(",");
                strBuilder.Append(this.fansnum).Append(",");
                // The list is printed in brackets with no comma after the closing bracket, so with
                // honors H1 and H2 and leader L the tail reads ...,[H1,H2,]L,).
                strBuilder.Append("[");
                foreach (zhdui_honor _v_ in honors) {
                    strBuilder.Append(_v_).Append(",");
                }
                strBuilder.Append("]");
                strBuilder.Append(this.leader).Append(",");
                strBuilder.Append(")");
                return strBuilder.ToString();
            }
        }
    }
}
