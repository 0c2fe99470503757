/*
 * Carries the role id, md5 string and http id that request messages embed. It is written and read
 * as ulong, string, uint in that order, and request Data classes marshal it inline through the
 * IMarshal interface.
 */
using System;
using System.Text;

namespace msg_class
{
	public class http_auth:IMarshal
	{
		public UInt64 roleid;
		public String md5;
		public uint httpid;
		private OctetsStream _os_ = new OctetsStream();
		public http_auth()
		{
			roleid = 0;
			md5 = String.Empty;
			httpid = 0;
		}
		public http_auth(UInt64 roleid, String md5, uint httpid)
		{
			this.roleid = roleid;
			this.md5 = md5;
			this.httpid = httpid;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(roleid);
			os.Marshal(md5);
			os.Marshal(httpid);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			roleid=os.Unmarshal_ulong();
			md5=os.Unmarshal_string();
			httpid=os.Unmarshal_uint();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// Emptying and reinitialising the instance stream first means each call yields only
			// the current fields.
			_os_.Clear();
			_os_.Init();
			this.Marshal(_os_);
			return _os_.GetBytes();
		}
		
		public override string ToString()
		{
			StringBuilder strbld = new StringBuilder();
			strbld.Append('(');
			strbld.Append(roleid).Append(',');
			strbld.Append(md5).Append(',');
			strbld.Append(httpid).Append(',');
			strbld.Append(')');
			return strbld.ToString();
		}
	};
}
