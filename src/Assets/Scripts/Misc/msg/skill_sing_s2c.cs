/*
 * Encodes and decodes message 2346, which carries a player id, a skill id, a skill ball value and
 * a cancel value. It also passes decoded messages to listeners. Unmarshal builds a fresh Data from
 * received bytes by reading through a stream that this object keeps and reuses. Process hands a
 * Data to every registered listener, or logs an error when none is registered. Marshal and
 * Data.ToBytes write fields in the same order that Data.Unmarshal reads them.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class skill_sing_s2c : IProtocol{
		public static  readonly ushort MSGID = 2346;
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
		/// <summary>
		/// With several listeners, each one runs in the order it was added. With none, the data
		/// goes no further than the error log.
		/// </summary>
		public void Process(object data){
			if(onReciveEvent != null){
				onReciveEvent(data);
        	}else{
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "skill_sing_s2c" + " no handle ");
			}
        }
		/// <summary>
		/// One stream serves every Unmarshal call on this instance, and each call replaces its
		/// contents with the new bytes.
		/// </summary>
		private OctetsStream ummarshalOct = new OctetsStream();
		/// <summary>
		/// A new stream is built on each call. The argument must be a Data, or the cast throws
		/// InvalidCastException.
		/// </summary>
		public byte[] Marshal(object data){
			OctetsStream marshalOct = new OctetsStream();
			((Data)data).Marshal(marshalOct);
			return marshalOct.GetBytes();
		}
		public object Unmarshal(byte[] stream){
			Data protocol = new Data();
			// Replace and then Init both run, in this order, before any field is read.
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			protocol.Unmarshal(ummarshalOct);
			return protocol;
		}
		
		public class Data : IMarshal{
			private OctetsStream _os_ = new OctetsStream();
			public ushort msgid;
			public ulong playerid;
			public ushort skillid;
			public ushort skillball;
			public ushort cancel;
			public Data() {
				msgid = MSGID;
				playerid = 0;
				skillid = 0;
				skillball = 0;
				cancel = 0;
			}
			public Data (ulong playerid, ushort skillid, ushort skillball, ushort cancel )  {
				this.msgid = MSGID;
				this.playerid = playerid;
				this.skillid = skillid;
				this.skillball = skillball;
				this.cancel = cancel;
			}
			
			/// <summary>
			/// This order is the wire layout and must match Unmarshal exactly: msgid, playerid,
			/// skillid, skillball, cancel.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal(skillid);
				os.Marshal(skillball);
				os.Marshal(cancel);
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				// msgid comes from the bytes, so it holds whatever id the sender wrote rather than
				// MSGID.
				msgid = os.Unmarshal_ushort();
				playerid = os.Unmarshal_ulong();
				skillid = os.Unmarshal_ushort();
				skillball = os.Unmarshal_ushort();
				cancel = os.Unmarshal_ushort();
				return os;
			}
			
			public byte[] ToBytes(){
            	// Clear runs first so that bytes from an earlier ToBytes call on this object do
            	// not stay in the reused stream.
            	this._os_.Clear();
            	this._os_.Init();
				Marshal(_os_);
                return _os_.GetBytes();
			}
			
			/// <summary>
			/// A comma follows every field, including the last. For example, playerid 5, skillid 3,
			/// skillball 1 and cancel 0 give (2346,5,3,1,0,).
			/// </summary>
			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(msgid).Append(",");
				sb.Append(playerid).Append(","); 
				sb.Append(skillid).Append(",");
				sb.Append(skillball).Append(",");
				sb.Append(cancel).Append(",");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
