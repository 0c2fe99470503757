/*
 * Defines a record with a rewardid, a needchargegold value and a list of rewarditems, serialized
 * through OctetsStream as part of a larger payload. On the wire, the list is a 16-bit count
 * followed by each item, and decoding appends to the empty list that the default constructor
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
    public class protodata : IMarshal
    {
        public int rewardid;
        public int needchargegold;
        public List<itemdata> rewarditems;
        private OctetsStream _os_ = new OctetsStream();

        public protodata()
        {
            rewardid = 0;
            needchargegold = 0;
            rewarditems = new List<itemdata>();
        }

        /// <summary>
        /// Keeps the caller's list as is. It must be non-null, because Marshal and ToString read
        /// Count and iterate it.
        /// </summary>
        public protodata(int rewardid, int needchargegold, List<itemdata> rewarditems)
        {
            this.rewardid = rewardid;
            this.needchargegold = needchargegold;
            this.rewarditems = rewarditems;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            // Both integers are signed, unlike the unsigned fields in the message classes, and
            // Unmarshal reads them with Unmarshal_int to match.
            os.Marshal(this.rewardid);
            os.Marshal(this.needchargegold);
            // The count is written as 16 bits, so the list must hold at most 65535 items for the
            // count to match the elements that follow.
            os.Marshal((ushort)this.rewarditems.Count);
            foreach (itemdata _v in this.rewarditems)
            {
                os.Marshal(_v);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.rewardid = os.Unmarshal_int();
            this.needchargegold = os.Unmarshal_int();
            // Decodes exactly as many items as the count says and appends them. A count of 0 skips
            // the loop and leaves the list empty.
            for (ushort _s = os.Unmarshal_ushort(); _s > 0; _s--)
            {
                itemdata _v = new itemdata();
                _v.Unmarshal(os);
                this.rewarditems.Add(_v);
            }
            return os;
        }
        public byte[] ToBytes()
        {
            // The per-object stream is reset so that only the current fields are returned.
            this._os_.Clear();
            this._os_.Init();
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }
        public override string ToString()
        {
            // For example, rewardid 5, needchargegold 100 and no items print as (5,100,[]).
            StringBuilder ret = new StringBuilder();
            ret.Append('(');
            ret.Append(this.rewardid).Append(',');
            ret.Append(this.needchargegold).Append(',');
            ret.Append('[');
            foreach (itemdata _v in this.rewarditems)
            {
                ret.Append(_v).Append(',');
            }
            ret.Append(']');
            ret.Append(')');
            return ret.ToString();
        }
    }
}
