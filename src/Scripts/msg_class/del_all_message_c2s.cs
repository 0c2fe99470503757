/*
 * Builds and decodes message 720, which carries the id, an http_auth block from NetworkManager and
 * a ulong delroleid. Both constructors fetch the auth for this id. The parameterless constructor
 * sets delroleid to 0, which Unmarshal then overwrites. Marshal and Unmarshal move the fields in
 * the same fixed order. Process hands a decoded payload to the listeners attached with
 * AddReciveListener, or logs an error if there are none.
 */
using System;
namespace msg_class{
public class del_all_message_c2s : IProtocol{

	public static readonly ushort MSGID = 720;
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
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_all_message_c2s no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((del_all_message_c2s.Data)data).Marshal(_os1_);
	 return _os1_.GetBytes();
	}

	private OctetsStream ummarshalOct = new OctetsStream();

	/// <summary>
	/// One decode per call: the shared stream is replaced with the new bytes and reset by Init
	/// before Data reads from it.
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
	public http_auth auth;
	public ulong delroleid;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(MSGID);
		delroleid = 0;
	}

	public Data(ulong delroleid) {
		this.msgid = MSGID;
		this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(MSGID);
		this.delroleid = delroleid;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(auth);
	// delroleid is written as a ulong after the auth block, and Unmarshal reads it back with
	// Unmarshal_ulong at the same position.
	os.Marshal(delroleid);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
	auth.Unmarshal(os);
	delroleid = os.Unmarshal_ulong();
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
	sb.Append(auth).Append(",");
	sb.Append(delroleid).Append(",");
	sb.Append(")");
	return sb.ToString();
}
}
}
}
