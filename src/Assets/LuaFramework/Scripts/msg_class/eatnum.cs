/*
 * Holds one ranking row: rank number, role ID, icon, role name and two counts. Marshal and
 * Unmarshal handle the six fields in the same fixed order, with the name going through the
 * stream's string encoding. ToString prints them comma-separated, e.g. "(1,42,3,abc,5,0,)".
 */
using System.Text;

namespace msg_class {
public class eatnum : IMarshal {
	public ushort rankno;
	public ulong roleid;
	public ushort icon;
	public string rolename;
	public ushort num;
	public ushort addnum;
	private OctetsStream _os_ = new OctetsStream();
	public eatnum(){
		rankno = 0;
		roleid = 0;
		icon = 0;
		// Starts as string.Empty rather than null, so ToString on a default instance prints an
		// empty name between commas.
		rolename = string.Empty;
		num = 0;
		addnum = 0;
	}
	public eatnum(ushort rankno, ulong roleid, ushort icon, string rolename, ushort num, ushort addnum){
		this.rankno = rankno;
		this.roleid = roleid;
		this.icon = icon;
		this.rolename = rolename;
		this.num = num;
		this.addnum = addnum;
	}

	public OctetsStream Marshal(OctetsStream os){
		os.Marshal(rankno);
		os.Marshal(roleid);
		os.Marshal(icon);
		os.Marshal(rolename);
		os.Marshal(num);
		os.Marshal(addnum);
		return os;
	}
	/// <summary>
	/// Reads back in the order Marshal writes. Changing one side alone shifts every later field.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os){
		rankno = os.Unmarshal_ushort();
		roleid = os.Unmarshal_ulong();
		icon = os.Unmarshal_ushort();
		rolename = os.Unmarshal_string();
		num = os.Unmarshal_ushort();
		addnum = os.Unmarshal_ushort();
		return os;
	}
	public byte[] ToBytes(){
		_os_.Clear();
		_os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override string ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append('(');
		sb.Append(rankno).Append(',');
		sb.Append(roleid).Append(',');
		sb.Append(icon).Append(',');
		sb.Append(rolename).Append(',');
		sb.Append(num).Append(',');
		sb.Append(addnum).Append(',');
		sb.Append(')');
		return sb.ToString();
	}
}
}
