/*
 * Describes one eater ball and the IDs of the balls it targets, as a nested value that other
 * messages marshal. Marshal writes eatballid, then a ushort count and each target ID, and
 * Unmarshal reads the same sequence, so eatballid 5 with targets [7,9] travels as 5, 2, 7, 9.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class eatball : IMarshal {
	public ushort eatballid;
	public List<ushort> targetballids;
	private OctetsStream _os_ = new OctetsStream();
	public eatball(){
		eatballid = 0;
		targetballids = new List<ushort>();
	}
	public eatball(ushort eatballid, List<ushort> targetballids){
		this.eatballid = eatballid;
		this.targetballids = targetballids;
	}

	public OctetsStream Marshal(OctetsStream os){
		os.Marshal(eatballid);
		os.Marshal((ushort)targetballids.Count);
		foreach( ushort item in targetballids ){
			os.Marshal( item );
		}
		return os;
	}
	public OctetsStream Unmarshal(OctetsStream os){
		eatballid = os.Unmarshal_ushort();
		for (int i1 = os.Unmarshal_ushort(); i1 > 0; i1--) {
			ushort item = os.Unmarshal_ushort();
			targetballids.Add( item );
		}
		return os;
	}
	/// <summary>
	/// Resets this object's own stream with Clear and Init before each marshal, so the same stream
	/// serves every call.
	/// </summary>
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
		sb.Append(')');
		return sb.ToString();
	}
}
}
