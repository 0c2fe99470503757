/*
 * Encodes and decodes message 54. The message carries an auth block, a server id and a list of
 * gate_player entries. Outbound, a Data is filled in and written field by field through Marshal or
 * ToBytes. Inbound, Unmarshal(byte[]) loads the bytes into the shared ummarshalOct stream and has
 * a new Data read itself back, then Process hands that Data to the listeners. Data.Marshal and
 * Data.Unmarshal must keep the same field order, because nothing in the stream marks which field
 * is which.
 */
using System;
using System.Text;
using System.Collections.Generic;
 
namespace msg_class {
	public class  server_gate_info_c2s : IProtocol {
		public static readonly ushort MSGID = 54;//=0x36
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			// If no listener is registered, the decoded message is only logged as an error and
			// dropped.
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:server_gate_info_c2s no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream){
			Data remData = new Data();
			// This one stream serves every Unmarshal call on this protocol object, so it is
			// refilled and initialised again before each read.
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			remData.Unmarshal(ummarshalOct);
			return remData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			public http_auth auth;
			public ushort serverid; //服务器id【等同分组id】
			public List<gate_player> gateinfo;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 54;
			// This runs for every Data built, including the empty one that Unmarshal creates. The
			// auth object obtained here is then filled from the stream by auth.Unmarshal, not
			// replaced.
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			serverid = 0; //服务器id【等同分组id】
			gateinfo = new List<gate_player>();
		}
		public Data(ushort _serverid_, List<gate_player> _gateinfo_){
			msgid = 54;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);	
			serverid = _serverid_; //服务器id【等同分组id】
			gateinfo = _gateinfo_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(serverid); //服务器id【等同分组id】
			// The count is cast to ushort, so the list must hold at most 65535 entries for the
			// reader's loop to line up with the entries that follow.
			os.Marshal((ushort)gateinfo.Count);
			foreach(gate_player _v_ in gateinfo){
				os.Marshal(_v_);
			}			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			serverid = os.Unmarshal_ushort(); //服务器id【等同分组id】
			{
				// Reads the count and then that many entries. A count of 0 adds nothing. Entries
				// are appended, so a Data that already holds entries keeps them.
				int _n_ = (int)os.Unmarshal_ushort();
				for(; _n_ > 0; --_n_){
					gate_player _v_ = new gate_player();
					_v_.Unmarshal(os);
					gateinfo.Add(_v_);
				}
			}
			return os;
		}
		public byte[] ToBytes() {
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}
		public override string ToString (){
			StringBuilder strBuilder = new StringBuilder ();
			strBuilder.Append ('(');
			strBuilder.Append (msgid).Append (',');
			strBuilder.Append (auth).Append (',');
			strBuilder.Append (serverid).Append (',');
			strBuilder.Append ('[');
			foreach (var _v_ in gateinfo ){
				strBuilder.Append (_v_).Append (',');
			}
			strBuilder.Append (']');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
