/*
 * Handles message 1011, whose payload holds only the message id and an http_auth block. The auth
 * comes from NetworkManager for this id when the Data is built. Marshal writes the two fields in
 * order and Unmarshal reads them back in the same order. Process forwards a decoded payload to the
 * attached listeners or logs an error.
 */
using System;
namespace msg_class{
public class dday_charge_c2s : IProtocol{

	public static readonly ushort MSGID = 1011;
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
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:dday_charge_c2s no handle ");
		}
	}

	public byte[] Marshal(object data){
		 OctetsStream _os1_ = new OctetsStream();
		((dday_charge_c2s.Data)data).Marshal(_os1_);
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
	private OctetsStream _os_ = new OctetsStream();
	public Data() {
		msgid = MSGID;
		auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(MSGID);
	}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(msgid);
	os.Marshal(auth);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	msgid = os.Unmarshal_ushort();
	// auth is filled in place from the stream, so this relies on the constructor having set it.
	auth.Unmarshal(os);
	return os;
}

/// <summary>
/// _os_ is cleared and re-initialised on each call, so ToBytes can be repeated on one Data and
/// reflects the current fields.
/// </summary>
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
	sb.Append(")");
	return sb.ToString();
}
}
}
}
