/*
 * Handles message 1004, whose payload is the id, an http_auth block obtained from NetworkManager
 * for this id, and a ulong roleid. Marshal writes those three in order and Unmarshal reads them
 * back in the same order. ToBytes runs Marshal into the Data's own stream after clearing it.
 * Process forwards each decoded payload to the listeners attached with AddReciveListener, or logs
 * an error if there are none.
 */
using System;
namespace msg_class{
public class del_black_role_c2s : IProtocol{

	public static readonly ushort MSGID = 1004;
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
	/// Listeners are invoked in the order they were added; an exception in one stops the later ones
	/// from running.
	/// </summary>
	public void Process(object data){
		if(onReciveEvent != null) {
			onReciveEvent(data);
		}else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:del_black_role_c2s no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((del_black_role_c2s.Data)data).Marshal(_os1_);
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
	public http_auth auth;
	public ulong roleid;
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(MSGID);
		roleid = 0;
	}

	public Data(ulong roleid) {
		this.msgid = MSGID;
		this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(MSGID);
		this.roleid = roleid;
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(auth);
	os.Marshal(roleid);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
	// Fills the constructor's auth object from the stream, so roleid is read only after the whole
	// auth block.
	auth.Unmarshal(os);
	roleid = os.Unmarshal_ulong();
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
	// Every field ends with a comma, so the text closes with ",)".
	sb.Append(roleid).Append(",");
	sb.Append(")");
	return sb.ToString();
}
}
}
}
