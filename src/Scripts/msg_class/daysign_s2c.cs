/*
 * Encodes and decodes message 872, a payload of two ushorts: the message id and daysign.
 * Unmarshal(byte[]) builds a default Data and overwrites both fields from the buffer. Process
 * passes the result to the attached handlers, or logs an error when there are none.
 */
using System;
namespace msg_class{
public class daysign_s2c : IProtocol{

	public static readonly ushort MSGID = 872;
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
	
	/// <summary>
	/// Handlers run in the order they were added; if one throws, the handlers after it do not run.
	/// </summary>
	public void Process(object data){
		if(onReciveEvent != null) {
			onReciveEvent(data);
		}else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:daysign_s2c no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((daysign_s2c.Data)data).Marshal(_os1_);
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
	public ushort daysign;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		daysign = 0;
	}

	public Data(ushort daysign) {
		this.msgid = MSGID;
		this.daysign = daysign;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(daysign);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	// msgid is overwritten with the value read from the buffer rather than kept as MSGID.
	msgid = os.Unmarshal_ushort();
	daysign = os.Unmarshal_ushort();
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
	sb.Append(daysign).Append(",");
	// Data(5) prints as (872,5,).
	sb.Append(")");
	return sb.ToString();
}
}
}
}
