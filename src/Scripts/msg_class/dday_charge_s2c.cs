/*
 * Maps message 1012 to a payload of lefttime (ulong), daychargegold and isreward (ushorts), a
 * counted list of itemdata and protodaychargegold. Marshal writes the fields in that order, with a
 * ushort count before the items. Unmarshal reads them back in the same order, so the two methods
 * have to change together. Process delivers decoded payloads to the attached listeners, or logs an
 * error when none is attached.
 */
using System;
using System.Collections.Generic;
namespace msg_class{
public class dday_charge_s2c : IProtocol{

	public static readonly ushort MSGID = 1012;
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
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:dday_charge_s2c no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((dday_charge_s2c.Data)data).Marshal(_os1_);
	 return _os1_.GetBytes();
	}

	private OctetsStream ummarshalOct = new OctetsStream();

	/// <summary>
	/// Each call starts from a new Data whose items list is empty, so decoded items never mix with
	/// those of an earlier message.
	/// </summary>
	public object Unmarshal(byte[] stream){
		Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(this.ummarshalOct);
		return data;
	}
public class Data : IMarshal {
	public ushort msgid;
	public ulong lefttime;
	public ushort daychargegold;
	public ushort isreward;
	public List<itemdata> items;
	public ushort protodaychargegold;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		lefttime = 0;
		daychargegold = 0;
		isreward = 0;
		items = new List<itemdata>();
		protodaychargegold = 0;
	}

	/// <summary>
	/// The given list is stored by reference, so later changes to it show up in what Marshal
	/// writes.
	/// </summary>
	public Data(ulong lefttime,ushort daychargegold,ushort isreward,List<itemdata> items,ushort protodaychargegold) {
		this.msgid = MSGID;
		this.lefttime = lefttime;
		this.daychargegold = daychargegold;
		this.isreward = isreward;
		this.items = items;
		this.protodaychargegold = protodaychargegold;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(lefttime);
	os.Marshal(daychargegold);
	os.Marshal(isreward);
 	// For three items this writes the count 3, then the three items, then protodaychargegold; more
 	// than 65535 items would wrap in the cast.
 	os.Marshal((ushort)items.Count);
	foreach(itemdata _v_ in items) {
		os.Marshal(_v_);
	}
	os.Marshal(protodaychargegold);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
	lefttime = os.Unmarshal_ulong();
	daychargegold = os.Unmarshal_ushort();
	isreward = os.Unmarshal_ushort();
 		// protodaychargegold follows the item list on the wire, so it is read only after every
 		// item has been consumed.
 		for(int _c_ = os.Unmarshal_ushort(); _c_ > 0; _c_--) {
		itemdata _v_ = new itemdata();
			_v_.Unmarshal(os);
			items.Add(_v_);
	}
	protodaychargegold = os.Unmarshal_ushort();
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
	sb.Append(lefttime).Append(",");
	sb.Append(daychargegold).Append(",");
	sb.Append(isreward).Append(",");
	sb.Append("[");
	foreach(itemdata _v_ in items) {
		sb.Append(_v_).Append(",");
	}
	sb.Append("]");
	// No comma separates the closing bracket from protodaychargegold, so a default Data prints as
	// (1012,0,0,0,[]0,).
	sb.Append(protodaychargegold).Append(",");
	sb.Append(")");
	return sb.ToString();
}
}
}
}
