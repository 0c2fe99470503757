/*
 * Carries an exchange code string, a 32-bit amount and a 16-bit flag, written and read back in
 * that order through an OctetsStream.
 */
using System;
using System.Text;

namespace msg_class
{
///
/// hbdata
///
	public class hbdata:IMarshal
	{
		public String exchange_code;
		public uint hongbaobi;
		public UInt16 flag;
		private OctetsStream _os_ = new OctetsStream();
		public hbdata()
		{
			exchange_code = String.Empty;
			hongbaobi = 0;
			flag = 0;
		}
		public hbdata(String exchange_code, uint hongbaobi, UInt16 flag)
		{
			this.exchange_code = exchange_code;
			this.hongbaobi = hongbaobi;
			this.flag = flag;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(exchange_code);
			os.Marshal(hongbaobi);
			os.Marshal(flag);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			// The string is read first because Marshal writes it first. Reordering either method
			// would shift every later field, so hongbaobi would be read from the wrong bytes.
			exchange_code=os.Unmarshal_string();
			hongbaobi=os.Unmarshal_uint();
			flag=os.Unmarshal_ushort();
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
			StringBuilder strbld = new StringBuilder();
			strbld.Append('(');
			strbld.Append(exchange_code).Append(',');
			strbld.Append(hongbaobi).Append(',');
			strbld.Append(flag).Append(',');
			strbld.Append(')');
			return strbld.ToString();
		}
	};
}
