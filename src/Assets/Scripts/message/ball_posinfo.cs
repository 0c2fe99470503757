/*
 * Wire record for one ball's position, holding ballid, then posx, then posy, which OctetsStream
 * writes and reads in that same order. ToBytes reuses one private stream per instance and clears
 * and reinitialises it before each marshal.
 */
using System;
using System.Text;

namespace msg_class
{
    public class ball_posinfo : IMarshal
    {
        public ushort ballid;
        public float posx;
        public float posy;
        OctetsStream _os_ = new OctetsStream();

        public ball_posinfo()
        {
            ballid = 0;
            posx = 0.0f;
            posy = 0.0f;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(ballid);
            os.Marshal(posx);
            os.Marshal(posy);
            return os;
        }

        /// <summary>
        /// Reads fields in the order Marshal writes them; if either order changes, decoding breaks.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            ballid = os.Unmarshal_ushort();
            posx = os.Unmarshal_float();
            posy = os.Unmarshal_float();
            return os;
        }

        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// The output keeps a trailing comma before ')', e.g. ballid 3, posx 1, posy 2 gives
        /// (3,1,2,).
        /// </summary>
        public override string ToString()
        {
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append('(');
            strBuild.Append(ballid).Append(',');
            strBuild.Append(posx).Append(',');
            strBuild.Append(posy).Append(',');
            strBuild.Append(')');
            return strBuild.ToString();
        }
    }
}
