/*
 * Network record for one zhandui's match score, written to and read from an OctetsStream. Marshal
 * and Unmarshal walk the six fields in the same order and with the same widths. ToBytes marshals
 * into a private buffer to produce the bytes. ToString gives a bracketed, comma-separated dump of
 * the fields.
 */
using System;
using System.Text;

namespace msg_class
{
    public class zhdui_score : IMarshal
    {
        public ulong zhanduiid;
        public string zhanduiname;
        public ushort icon;
        public uint score;
        public int addscore;
        public byte winflag;
        /// <summary>
        /// Reused by every ToBytes call on this instance.
        /// </summary>
        OctetsStream _os_ = new OctetsStream();

        public zhdui_score()
        {
            zhanduiid = 0;
            zhanduiname = string.Empty;
            icon = 0;
            score = 0;
            addscore = 0;
            winflag = 0;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            // Field order and types here must match Unmarshal and the other side exactly: ulong,
            // string, ushort, uint, int, byte. Swapping two lines misreads every later field.
            os.Marshal(zhanduiid);
            os.Marshal(zhanduiname);
            os.Marshal(icon);
            os.Marshal(score);
            os.Marshal(addscore);
            os.Marshal(winflag);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            zhanduiid = os.Unmarshal_ulong();
            zhanduiname = os.Unmarshal_string();
            icon = os.Unmarshal_ushort();
            score = os.Unmarshal_uint();
            addscore = os.Unmarshal_int();
            winflag = os.Unmarshal_byte();
            return os;
        }

        public byte[] ToBytes()
        {
            // Clear and Init first so bytes from an earlier call are not carried over.
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }

        public override string ToString()
        {
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append('(');
            strBuild.Append(zhanduiid).Append(',');
            strBuild.Append(zhanduiname).Append(',');
            strBuild.Append(icon).Append(',');
            strBuild.Append(score).Append(',');
            strBuild.Append(addscore).Append(',');
            // Leaves a comma before ')', for example (5,abc,2,150,-10,1,).
            strBuild.Append(winflag).Append(',');
            strBuild.Append(')');
            return strBuild.ToString();
        }
    }
}
