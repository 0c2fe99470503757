/*
 * Encodes and decodes message 2336, made up of a ball id, a pos value and a list of ushort target
 * ids, and passes decoded messages to registered listeners. The id list travels as a ushort count
 * followed by each id. Unmarshal reads that count to know how many ids follow. Unmarshal reuses
 * one stream per protocol object, and ToBytes reuses one stream per Data.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System.Collections.Generic;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_bullet_c2s : IProtocol{
		public static  readonly ushort MSGID = 2336;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "spit_bullet_c2s" + " no handle ");
			}
        }
		/// <summary>
		/// Every Unmarshal call on this instance reuses this stream, and each call replaces its
		/// contents.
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
			public ushort ballid;
			public pos ballpos;
			public List<ushort> targetids;
			public Data() {
				msgid = MSGID;
				ballid = 0;
				// ballpos starts as a new pos because Unmarshal fills it in place.
				ballpos = new pos();
				targetids = new List<ushort>();
			}
			public Data (ushort ballid, pos ballpos, List<ushort> targetids )  {
				this.msgid = MSGID;
				this.ballid = ballid;
				this.ballpos = ballpos;
				this.targetids = targetids;
			}
			
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(ballid);
				os.Marshal(ballpos);
				// The count is cast to ushort, so the list must stay at or below 65535 ids for the
				// count to match the ids written after it.
				os.Marshal((ushort)targetids.Count);
				foreach (ushort v_targetids in targetids) {
					os.Marshal(v_targetids);
				}
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				ballid = os.Unmarshal_ushort();
				ballpos.Unmarshal(os);
				// For example, a count of 3 reads three ushort ids and a count of 0 reads none.
				// The ids are appended to any already in the list.
				for (int i_targetids = os.Unmarshal_ushort(); i_targetids > 0; --i_targetids) {
					ushort v;
					v = os.Unmarshal_ushort();
					targetids.Add(v);
				}
				return os;
			}
			
			public byte[] ToBytes(){
            	this._os_.Clear();
            	this._os_.Init();
				Marshal(_os_);
                return _os_.GetBytes();
			}
			
			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(msgid).Append(",");
				sb.Append(ballid).Append(","); 
				sb.Append(ballpos).Append(","); 
				// For example, msgid 2336, ballid 7 and target ids 1 and 2 give
				// (2336,7,pos,[1,2,]), with pos standing for the pos value's own text.
				sb.Append("[");
				foreach (var v_targetids in targetids) {
					sb.Append(v_targetids).Append(",");
				}
				sb.Append("]");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
