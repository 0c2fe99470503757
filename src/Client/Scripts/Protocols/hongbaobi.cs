/*
 * Holds one exchange news entry, with a news id, a role name, a 16-bit exchange amount and a
 * 32-bit exchange time, and converts it to and from an OctetsStream in that order.
 */
using System;
using System.Text;

namespace msg_class
{
///
/// hbb_news_data
///
	public class hbb_news_data:IMarshal
	{
		public uint newsid;
		public String rolename;
		public UInt16 exchangermb;
		public uint exchangetime;
		private OctetsStream _os_ = new OctetsStream();
		public hbb_news_data()
		{
			newsid = 0;
			rolename = String.Empty;
			exchangermb = 0;
			exchangetime = 0;
		}

		public hbb_news_data(uint newsid, String rolename, UInt16 exchangermb, uint exchangetime)
		{
			this.newsid = newsid;
			this.rolename = rolename;
			this.exchangermb = exchangermb;
			this.exchangetime = exchangetime;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(newsid);
			os.Marshal(rolename);
			os.Marshal(exchangermb);
			os.Marshal(exchangetime);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			newsid=os.Unmarshal_uint();
			rolename=os.Unmarshal_string();
			// exchangermb is a 16-bit field, so amounts above 65535 cannot be held. The ushort
			// reader must be used here to keep exchangetime aligned.
			exchangermb=os.Unmarshal_ushort();
			exchangetime=os.Unmarshal_uint();
			return os;
		}
		
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			this.Marshal(_os_);
			return _os_.GetBytes();
		}
		
		public override string ToString()
		{
			// Each field is followed by a comma, so an entry renders as (1,name,10,100,) with a
			// trailing comma before the closing parenthesis.
			StringBuilder strbld = new StringBuilder();
			strbld.Append('(');
			strbld.Append(newsid).Append(',');
			strbld.Append(rolename).Append(',');
			strbld.Append(exchangermb).Append(',');
			strbld.Append(exchangetime).Append(',');
			strbld.Append(')');
			return strbld.ToString();
		}
	};
}
