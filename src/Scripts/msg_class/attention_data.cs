/*
 * A serialisable record sent inside the attention list reply. Marshal writes the fields to an
 * OctetsStream in a fixed order, with a ushort count before eventdatas, and Unmarshal reads them
 * back in that same order. ToBytes marshals into a private reusable stream, and ToString gives a
 * bracketed debug dump.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace msg_class
{
    public class attention_data : IMarshal
    {
        public ulong roleid;
        public ushort icon;
        public byte sex;
        public string name;
        public ushort grade;
        public uint star;
        public byte status;
        public ushort eventid;
        public List<uint> eventdatas;
        public ushort isboth;
        public string channel;
        /// <summary>
        /// Private buffer reused by every ToBytes call on this object.
        /// </summary>
        OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// Strings start empty and the list starts non-null, so a fresh record can be marshalled
        /// without setting anything.
        /// </summary>
        public attention_data()
        {
            roleid = 0;
            icon = 0;
            sex = 0;
            name = string.Empty;
            grade = 0;
            star = 0;
            status = 0;
            eventid = 0;
            eventdatas = new List<uint>();
            isboth = 0;
            channel = string.Empty;
        }

        /// <summary>
        /// The field order here is the wire layout and must match Unmarshal field for field; moving
        /// or adding a field shifts every value read after it.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(roleid);
            os.Marshal(icon);
            os.Marshal(sex);
            os.Marshal(name);
            os.Marshal(grade);
            os.Marshal(star);
            os.Marshal(status);
            os.Marshal(eventid);
            // The count goes first, then each value, so the reader knows how many uints follow.
            os.Marshal((ushort)(eventdatas.Count));
            foreach (var _v in eventdatas)
            {
                os.Marshal(_v);
            }
            os.Marshal(isboth);
            os.Marshal(channel);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            roleid = os.Unmarshal_ulong();
            icon = os.Unmarshal_ushort();
            sex = os.Unmarshal_byte();
            name = os.Unmarshal_string();
            grade = os.Unmarshal_ushort();
            star = os.Unmarshal_uint();
            status = os.Unmarshal_byte();
            eventid = os.Unmarshal_ushort();
            // Reads the count, then that many uints; a count of 0 reads none. Values are appended
            // to the list already held.
            for (ushort len = os.Unmarshal_ushort(); len > 0; --len)
            {
                eventdatas.Add(os.Unmarshal_uint());
            }
            isboth = os.Unmarshal_ushort();
            channel = os.Unmarshal_string();
            return os;
        }

        /// <summary>
        /// Each call resets the shared buffer with Clear and Init, then marshals into it.
        /// </summary>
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
            strBuild.Append(roleid).Append(',');
            strBuild.Append(icon).Append(',');
            strBuild.Append(sex).Append(',');
            strBuild.Append(name).Append(',');
            strBuild.Append(grade).Append(',');
            strBuild.Append(star).Append(',');
            strBuild.Append(status).Append(',');
            strBuild.Append(eventid).Append(',');
            // Every item, and the last field, is followed by a comma: eventdatas {5, 6} prints as
            // [5,6,].
            strBuild.Append('[');
            foreach (var _v in eventdatas)
            {
                strBuild.Append(_v).Append(',');
            }
            strBuild.Append(']').Append(',');
            strBuild.Append(isboth).Append(',');
            strBuild.Append(channel).Append(',');
            strBuild.Append(')');
            return strBuild.ToString();
        }
    }
}
