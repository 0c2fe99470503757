/*
 * Ranking entry message struct. Marshal writes its six fields to an OctetsStream in a fixed order,
 * and Unmarshal reads them back in that same order, so the two lists must always change together.
 * ToBytes reuses one private stream for each call, and ToString formats the fields for logs.
 */
using System;
using System.Text;

namespace msg_class
{
    public class zhdui_rank : IMarshal
    {
        public ulong zhanduiid;
        public string name;
        public string leader;
        public ushort icon;
        public uint score;
        public ushort rankno;
        OctetsStream _os_ = new OctetsStream();

        public zhdui_rank()
        {
            zhanduiid = 0;
            name = string.Empty;
            leader = string.Empty;
            icon = 0;
            score = 0;
            rankno = 0;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            // Wire layout: 8 bytes, two length-prefixed strings, then 2, 4 and 2 bytes.
            os.Marshal(zhanduiid);
            os.Marshal(name);
            os.Marshal(leader);
            os.Marshal(icon);
            os.Marshal(score);
            os.Marshal(rankno);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            zhanduiid = os.Unmarshal_ulong();
            name = os.Unmarshal_string();
            leader = os.Unmarshal_string();
            icon = os.Unmarshal_ushort();
            score = os.Unmarshal_uint();
            rankno = os.Unmarshal_ushort();
            return os;
        }

        public byte[] ToBytes()
        {
            // Clear empties the shared stream so earlier output is not carried along. GetBytes
            // then returns a fresh copy, so the array outlives the next call.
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
            strBuild.Append(name).Append(',');
            strBuild.Append(leader).Append(',');
            strBuild.Append(icon).Append(',');
            strBuild.Append(score).Append(',');
            strBuild.Append(rankno).Append(',');
            // The last field also gets a comma, so the result looks like "(7,a,b,1,100,3,)".
            strBuild.Append(')');
            return strBuild.ToString();
        }
    }
}
