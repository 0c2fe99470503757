/*
 * Carries three 16-bit values, match id, grade id and star count, and round-trips them through an
 * OctetsStream in that fixed order. Marshal and Unmarshal must keep the same sequence. ToBytes
 * resets a per-instance stream before each encoding.
 */
using System;
using System.Text;

namespace msg_class
{
///
/// gradescore
///
	public class gradescore:IMarshal
	{
		public UInt16 matchid;
		public UInt16 gradeid;
		public UInt16 starnum;
		private OctetsStream _os_ = new OctetsStream();
		public gradescore()
		{
			matchid = 0;
			gradeid = 0;
			starnum = 0;
		}
		public gradescore(UInt16 matchid, UInt16 gradeid, UInt16 starnum)
		{
			this.matchid = matchid;
			this.gradeid = gradeid;
			this.starnum = starnum;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(matchid);
			os.Marshal(gradeid);
			os.Marshal(starnum);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			matchid=os.Unmarshal_ushort();
			gradeid=os.Unmarshal_ushort();
			starnum=os.Unmarshal_ushort();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// Clear and Init empty the shared stream first, so bytes from an earlier ToBytes call
			// are not returned again.
			_os_.Clear();
			_os_.Init();
			this.Marshal(_os_);
			return _os_.GetBytes();
		}
		
		public override string ToString()
		{
			StringBuilder strbld = new StringBuilder();
			strbld.Append('(');
			strbld.Append(matchid).Append(',');
			strbld.Append(gradeid).Append(',');
			strbld.Append(starnum).Append(',');
			strbld.Append(')');
			return strbld.ToString();
		}
	};
}
