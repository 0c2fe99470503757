/*
 * Holds an item ID, a money type and an amount, all uint, as a nested value for other messages.
 * Marshal writes the three in that order and Unmarshal reads them back the same way, so itemid 10,
 * moneytype 1 and money 500 print as "(10,1,500,)".
 */
using System.Text;

namespace msg_class {
public class exchange : IMarshal {
	public uint itemid;
	public uint moneytype;
	public uint money;
	private OctetsStream _os_ = new OctetsStream();
	public exchange(){
		itemid = 0;
		moneytype = 0;
		money = 0;
	}
	public exchange(uint itemid, uint moneytype, uint money){
		this.itemid = itemid;
		this.moneytype = moneytype;
		this.money = money;
	}

	public OctetsStream Marshal(OctetsStream os){
		os.Marshal(itemid);
		os.Marshal(moneytype);
		os.Marshal(money);
		return os;
	}
	public OctetsStream Unmarshal(OctetsStream os){
		itemid = os.Unmarshal_uint();
		moneytype = os.Unmarshal_uint();
		money = os.Unmarshal_uint();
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
		sb.Append(itemid).Append(',');
		sb.Append(moneytype).Append(',');
		sb.Append(money).Append(',');
		sb.Append(')');
		return sb.ToString();
	}
}
}
