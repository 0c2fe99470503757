/*
 * Holds an eater ball ID, the IDs it targets and a float weight, serialized as a nested value
 * inside messages such as eat_more_balls_s2c. The wire order is eatballid, a ushort count, each
 * target ID, then weight, and Unmarshal reads in exactly that order.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class eatball_weight : IMarshal {
	public ushort eatballid;
	public List<ushort> targetballids;
	public float weight;
	private OctetsStream _os_ = new OctetsStream();
	public eatball_weight(){
		eatballid = 0;
		targetballids = new List<ushort>();
		weight = 0.0f;
	}
	public eatball_weight(ushort eatballid, List<ushort> targetballids, float weight){
		this.eatballid = eatballid;
		this.targetballids = targetballids;
		this.weight = weight;
	}

	public OctetsStream Marshal(OctetsStream os){
		os.Marshal(eatballid);
		os.Marshal((ushort)targetballids.Count);
		foreach( ushort item in targetballids ){
			os.Marshal( item );
		}
		os.Marshal(weight);
		return os;
	}
	public OctetsStream Unmarshal(OctetsStream os){
		eatballid = os.Unmarshal_ushort();
		// Appends each target ID to the list, which starts empty from the default constructor. The
		// weight is read only after all counted IDs.
		for (int i1 = os.Unmarshal_ushort(); i1 > 0; i1--) {
			ushort item = os.Unmarshal_ushort();
			targetballids.Add( item );
		}
		weight = os.Unmarshal_float();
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
		sb.Append(eatballid).Append(',');
		sb.Append('[');
		foreach (ushort item in targetballids) {
			sb.Append( item ).Append(',');
		}
		sb.Append(']');
		sb.Append(weight).Append(',');
		sb.Append(')');
		return sb.ToString();
	}
}
}
