/*
 * Defines a two-float position, posx then posy, that serializes through OctetsStream and is
 * written as part of a larger payload. It carries no message id of its own.
 */
using System.Text;

namespace msg_class
{
    public class pos : IMarshal
    {
        public float posx;
        public float posy;
        private OctetsStream _os_ = new OctetsStream();

        public pos()
        {
            posx = 0f;
            posy = 0f;
        }

        public pos(float posx, float posy)
        {
            this.posx = posx;
            this.posy = posy;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            // posx is written before posy, and Unmarshal reads them back in that order.
            os.Marshal(this.posx);
            os.Marshal(this.posy);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.posx = os.Unmarshal_float();
            this.posy = os.Unmarshal_float();
            return os;
        }
        public byte[] ToBytes()
        {
            // The per-object stream is reset before each encoding.
            this._os_.Clear();
            this._os_.Init();
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }
        public override string ToString()
        {
            // For example, 1.5 and 2 print as (1.5,2,), using the current culture's number format.
            StringBuilder ret = new StringBuilder();
            ret.Append('(');
            ret.Append(this.posx).Append(',');
            ret.Append(this.posy).Append(',');
            ret.Append(')');
            return ret.ToString();
        }
    }
}
