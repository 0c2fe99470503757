/*
 * Holds one element's ID, signed-byte type, x and y position and weight. Marshal and Unmarshal
 * handle these five fields in one fixed order, and each read uses the reader matching the field's
 * type, so type goes through Unmarshal_sbyte. ToString prints them as
 * "(id,type,posx,posy,weight,)".
 */
using System.Text;

namespace msg_class {
public class element_data : IMarshal {
	public ushort id;
	public sbyte type;
	public float posx;
	public float posy;
	public float weight;
	private OctetsStream _os_ = new OctetsStream();
	public element_data(){
		id = 0;
		type = 0;
		posx = 0.0f;
		posy = 0.0f;
		weight = 0.0f;
	}
	public element_data(ushort id, sbyte type, float posx, float posy, float weight){
		this.id = id;
		this.type = type;
		this.posx = posx;
		this.posy = posy;
		this.weight = weight;
	}

	public OctetsStream Marshal(OctetsStream os){
		os.Marshal(id);
		os.Marshal(type);
		os.Marshal(posx);
		os.Marshal(posy);
		os.Marshal(weight);
		return os;
	}
	public OctetsStream Unmarshal(OctetsStream os){
		id = os.Unmarshal_ushort();
		type = os.Unmarshal_sbyte();
		posx = os.Unmarshal_float();
		posy = os.Unmarshal_float();
		weight = os.Unmarshal_float();
		return os;
	}
	/// <summary>
	/// Resets this object's private stream with Clear and Init before marshalling into it, so one
	/// stream serves every call.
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
		sb.Append(id).Append(',');
		sb.Append(type).Append(',');
		sb.Append(posx).Append(',');
		sb.Append(posy).Append(',');
		sb.Append(weight).Append(',');
		sb.Append(')');
		return sb.ToString();
	}
}
}
