/*
 * Encodes and decodes message 420, which holds an auth value plus type and quality numbers, and
 * passes decoded messages to registered listeners. Every Data gets its auth from
 * NetworkManager.Instance().GetHttpAuth with the message id, including the Data that Unmarshal
 * creates before reading. NetworkManager must therefore be reachable whenever a Data is built.
 * Marshal writes msgid, auth, type and quality in the same order that Unmarshal reads them.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class special_box_c2s : IProtocol{
		public static  readonly ushort MSGID = 420;
		public static ushort GetMsgId(){
			return MSGID;
		}
		private event ProtocolDelegate onReciveEvent;  
		public void AddReciveListener(ProtocolDelegate p){
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p){
       		onReciveEvent -= p;    
 		}
		public void Process(object data){
			if(onReciveEvent != null){
				onReciveEvent(data);
        	}else{
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "special_box_c2s" + " no handle ");
			}
        }
		/// <summary>
		/// Every Unmarshal call shares this stream, and its bytes are replaced each time.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
		public byte[] Marshal(object data){
			OctetsStream marshalOct = new OctetsStream();
			((Data)data).Marshal(marshalOct);
			return marshalOct.GetBytes();
		}
		public object Unmarshal(byte[] stream){
			Data protocol = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			protocol.Unmarshal(ummarshalOct);
			return protocol;
		}
		
		public class Data : IMarshal{
			private OctetsStream _os_ = new OctetsStream();
			public ushort msgid;
			public http_auth auth;
			public ushort type;
			public ushort quality;
			public Data() {
				msgid = MSGID;
				// auth is fetched here because Unmarshal later reads into this same object in
				// place.
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				type = 0;
				quality = 0;
			}
			public Data (ushort type, ushort quality )  {
				this.msgid = MSGID;
				// This constructor also fetches auth, so a Data built for sending carries what
				// NetworkManager returns for this message id.
				auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.type = type;
				this.quality = quality;
			}
			
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				// auth is written between msgid and type, so a reader must consume the whole auth
				// value before it reaches type.
				os.Marshal(auth);
				os.Marshal(type);
				os.Marshal(quality);
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				// auth is filled in place, overwriting the values the constructor fetched.
				auth.Unmarshal(os);
				type = os.Unmarshal_ushort();
				quality = os.Unmarshal_ushort();
				return os;
			}
			
			public byte[] ToBytes(){
            	this._os_.Clear();
            	this._os_.Init();
				Marshal(_os_);
                return _os_.GetBytes();
			}
			
			/// <summary>
			/// auth appears through its own ToString, and a comma follows every field, including
			/// the last.
			/// </summary>
			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(msgid).Append(",");
				sb.Append(auth).Append(","); 
				sb.Append(type).Append(",");
				sb.Append(quality).Append(",");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
