/*
 * Encodes and decodes message 2386, which carries a uint buffid, a ushort effectid and a list of
 * ushort ball values. Marshal writes the id, buffid, effectid, a ushort count and then each value.
 * Unmarshal reads them back in that order into a fresh Data. Process hands the decoded payload to
 * the listeners attached with AddReciveListener, or logs an error when there are none.
 */
using System;
using System.Collections.Generic;
namespace msg_class{
public class del_ballbuff_s2c : IProtocol{

	public static readonly ushort MSGID = 2386;
	public static ushort GetMsgId(){
		return MSGID;
	}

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
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_ballbuff_s2c no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((del_ballbuff_s2c.Data)data).Marshal(_os1_);
	 return _os1_.GetBytes();
	}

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
	public uint buffid;
	public ushort effectid;
	public List<ushort> balls;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		buffid = 0;
		effectid = 0;
		balls = new List<ushort>();
	}

	/// <summary>
	/// balls is kept by reference, so the caller's list is the one that gets marshalled.
	/// </summary>
	public Data(uint buffid,ushort effectid,List<ushort> balls) {
		this.msgid = MSGID;
		this.buffid = buffid;
		this.effectid = effectid;
		this.balls = balls;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(buffid);
	os.Marshal(effectid);
 	// For balls [3, 8] this writes count 2, then 3 and 8 as ushorts; a list longer than 65535
 	// wraps in the cast.
 	os.Marshal((ushort)balls.Count);
	foreach(ushort _v_ in balls) {
		os.Marshal(_v_);
	}
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
	buffid = os.Unmarshal_uint();
	effectid = os.Unmarshal_ushort();
 		// The loop reads exactly the stored count of ushorts; a count of zero leaves balls empty.
 		for(int _c_ = os.Unmarshal_ushort(); _c_ > 0; _c_--) {
		ushort _v_;
		_v_ = os.Unmarshal_ushort();
		balls.Add(_v_);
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
	sb.Append(buffid).Append(",");
	sb.Append(effectid).Append(",");
	sb.Append("[");
	foreach(ushort _v_ in balls) {
		sb.Append(_v_).Append(",");
	}
	sb.Append("]");
	// Data(1, 2, [3, 8]) prints as (2386,1,2,[3,8,]), with no comma after the closing bracket.
	sb.Append(")");
	return sb.ToString();
}
}
}
}
