/*
 * Holds one entry of a player id, icon, name, year, week and charm, and converts it to and from an
 * OctetsStream in that field order. Unlike the message classes it has no msgid and no IProtocol
 * handler. It writes into, and reads from, whatever stream the caller passes.
 */
using System;
using System.Text;

namespace msg_class {
    public class firstrank : IMarshal
    {
        /// <summary>
        /// Sets name to string.Empty rather than null, so a default entry holds a real string.
        /// </summary>
        public firstrank()
        {
            playerid = 0;
            icon = 0;
            name = string.Empty;
            year = 0;
            week = 0;
            charm = 0;
        }

        public firstrank(UInt64 playerid, UInt16 icon, string name, UInt16 year, UInt16 week, UInt32 charm)
        {
            this.playerid = playerid;
            this.icon = icon;
            this.name = name;
            this.year = year;
            this.week = week;
            this.charm = charm;
        }

        public UInt64 playerid;
        public UInt16 icon;
        public string name;
        public UInt16 year;
        public UInt16 week;
        public UInt32 charm;
        /// <summary>
        /// The order playerid, icon, name, year, week, charm is the layout. Unmarshal reads the
        /// same sequence, using a reader that matches each field's width.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal UInt64 playerid
            os.Marshal(playerid);
            // marshal UInt16 icon
            os.Marshal(icon);
            // marshal string name
            os.Marshal(name);
            // marshal UInt16 year
            os.Marshal(year);
            // marshal UInt16 week
            os.Marshal(week);
            // marshal UInt32 charm
            os.Marshal(charm);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal UInt64 playerid
            playerid = os.Unmarshal_ulong();
            // unmarshal UInt16 icon
            icon = os.Unmarshal_ushort();
            // unmarshal string name
            name = os.Unmarshal_string();
            // unmarshal UInt16 year
            year = os.Unmarshal_ushort();
            // unmarshal UInt16 week
            week = os.Unmarshal_ushort();
            // unmarshal UInt32 charm
            charm = os.Unmarshal_uint();
            return os;
        }

        private OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// Reuses the private _os_, clearing and re-initialising it before each Marshal.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// An entry (7, 2, "a", 1, 5, 300) prints as "(7,2,a,1,5,300,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(playerid).Append(",");
            str.Append(icon).Append(",");
            str.Append(name).Append(",");
            str.Append(year).Append(",");
            str.Append(week).Append(",");
            str.Append(charm).Append(",");
            str.Append(")");
            return str.ToString();
        }
    }

}
