/*
 * Holds four values (a rank number, a player id, an icon number and a name) and converts them to
 * and from an OctetsStream. Marshal and Unmarshal walk the four fields in the same order, so they
 * must change together, and ToBytes reuses a stream held by the instance to produce a byte array.
 */
using System.Text;

namespace msg_class
{
    public class thirdrank : IMarshal
    {
        /// <summary>
        /// Scratch stream owned by this instance and reused on every ToBytes call.
        /// </summary>
        private OctetsStream _os_ = new OctetsStream();
		public ushort rankno;
		public ulong playerid;
		public ushort icon;
		public string name;


        public thirdrank()
		{
			rankno = 0;
			playerid = 0;
			icon = 0;
			name = string.Empty;


        }

		public thirdrank(ushort rankno, ulong playerid, ushort icon, string name)
        {
			this.rankno = rankno;
			this.playerid = playerid;
			this.icon = icon;
			this.name = name;
        }

	    public OctetsStream Marshal(OctetsStream os)
		{
		    os.Marshal((ushort)rankno)
			.Marshal((ulong)playerid)
			.Marshal((ushort)icon)
			.Marshal((string)name);

			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
		    rankno = os.Unmarshal_ushort();
		    playerid = os.Unmarshal_ulong();
		    icon = os.Unmarshal_ushort();
		    name = os.Unmarshal_string();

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
		/// Debug text with a comma after every field, including the last. For example, rankno 3,
		/// playerid 42, icon 7 and name "ab" print as (3,42,7,ab,).
		/// </summary>
		public override string ToString()
		{
		    StringBuilder sb = new StringBuilder();
		    sb.Append('(');
		    sb.Append(rankno).Append(',');
		    sb.Append(playerid).Append(',');
		    sb.Append(icon).Append(',');
		    sb.Append(name).Append(',');
		    sb.Append(')');
		    return sb.ToString();
		}
    }
}
