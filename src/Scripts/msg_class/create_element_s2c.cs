/*
 * Maps message id 2317 to a payload carrying a list of element_data. Marshal(object) and
 * Data.ToBytes write the id, a ushort count and then each element in turn. Unmarshal(byte[]) reads
 * the same layout back into a fresh Data. Process passes a decoded payload to the handlers added
 * with AddReciveListener, or logs an error when none is attached.
 */
using System;
using System.Collections.Generic;
namespace msg_class{
public class create_element_s2c : IProtocol{

	public static readonly ushort MSGID = 2317;
	public static ushort GetMsgId(){
		return MSGID;
	}

	/// <summary>
	/// Null until a listener is added and again once the last one is removed, which is the case
	/// Process checks for.
	/// </summary>
	private event ProtocolDelegate onReciveEvent;
	
	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}
	
	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}
	
	public void Process(object data){
		if(onReciveEvent != null) {
			onReciveEvent(data);
		}else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:create_element_s2c no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((create_element_s2c.Data)data).Marshal(_os1_);
	 return _os1_.GetBytes();
	}

	/// <summary>
	/// Every Unmarshal call on this instance reuses this stream; Replace and Init reset it to the
	/// new bytes before each decode.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	public object Unmarshal(byte[] stream){
		Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(this.ummarshalOct);
		return data;
	}
public class Data : IMarshal {
	public ushort msgid;
	public List<element_data> elementdata;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		elementdata = new List<element_data>();
	}

	public Data(List<element_data> elementdata) {
		this.msgid = MSGID;
		this.elementdata = elementdata;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
 	// The count is cast to ushort, so more than 65535 elements would wrap; with two elements the
 	// output is 2317, 2, then both elements.
 	os.Marshal((ushort)elementdata.Count);
	foreach(element_data _v_ in elementdata) {
		os.Marshal(_v_);
	}
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
 		// The count is read once and counted down, so a count of zero reads nothing and leaves the
 		// list empty.
 		for(int _c_ = os.Unmarshal_ushort(); _c_ > 0; _c_--) {
		element_data _v_ = new element_data();
			_v_.Unmarshal(os);
			elementdata.Add(_v_);
	}
	return os;
}

public byte[] ToBytes(){
	_os_.Clear();
	_os_.Init();
	Marshal(_os_);
	return _os_.GetBytes();
}

public override System.String ToString()
{
	System.Text.StringBuilder sb = new System.Text.StringBuilder();
	sb.Append("(");
	sb.Append(msgid).Append(",");
	sb.Append("[");
	foreach(element_data _v_ in elementdata) {
		sb.Append(_v_).Append(",");
	}
	sb.Append("]");
	sb.Append(")");
	return sb.ToString();
}
}
}
}
