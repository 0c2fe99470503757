/*
 * Encodes and decodes message 2333, which carries a skill id stored as a single byte, a list of
 * spit_ball entries and a list of ushort ball ids. Decoded messages go to registered listeners.
 * Each list travels as a ushort count followed by its elements, and the spit_ball list comes
 * before the id list. Unmarshal reuses one stream per protocol object, and ToBytes reuses one
 * stream per Data.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System.Collections.Generic;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_skill_c2s : IProtocol{
		public static  readonly ushort MSGID = 2333;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "spit_skill_c2s" + " no handle ");
			}
        }
		/// <summary>
		/// Every Unmarshal call on this instance reuses this stream, and its bytes are replaced
		/// each time.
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
			/// <summary>
			/// skillid is a byte, and Unmarshal reads it with Unmarshal_byte. Both sides must keep
			/// that width, or every later field is read from the wrong position.
			/// </summary>
			public byte skillid;
			public List<spit_ball> spitball;
			public List<ushort> skinneedlingballids;
			public Data() {
				msgid = MSGID;
				skillid = 0;
				spitball = new List<spit_ball>();
				skinneedlingballids = new List<ushort>();
			}
			public Data (byte skillid, List<spit_ball> spitball, List<ushort> skinneedlingballids )  {
				this.msgid = MSGID;
				this.skillid = skillid;
				this.spitball = spitball;
				this.skinneedlingballids = skinneedlingballids;
			}
			
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(skillid);
				// The count is cast to ushort, so each list must hold at most 65535 entries for
				// its count to match the elements written after it.
				os.Marshal((ushort)spitball.Count);
				foreach (spit_ball v_spitball in spitball) {
					os.Marshal(v_spitball);
				}
				os.Marshal((ushort)skinneedlingballids.Count);
				foreach (ushort v_skinneedlingballids in skinneedlingballids) {
					os.Marshal(v_skinneedlingballids);
				}
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				skillid = os.Unmarshal_byte();
				// The count drives the loop. For example, 2 builds two spit_ball records, each
				// reading its own id, two pos values and feedballid, and appends them.
				for (int i_spitball = os.Unmarshal_ushort(); i_spitball > 0; --i_spitball) {
					spit_ball v;
					v = new spit_ball(); v.Unmarshal(os);
					spitball.Add(v);
				}
				// This second count is read only after every spit_ball record has been consumed.
				// For example, a count of 3 reads three ushort ids.
				for (int i_skinneedlingballids = os.Unmarshal_ushort(); i_skinneedlingballids > 0; --i_skinneedlingballids) {
					ushort v;
					v = os.Unmarshal_ushort();
					skinneedlingballids.Add(v);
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
				sb.Append(skillid).Append(","); 
				// For example, skillid 1, one spit_ball and ids 5 and 6 give
				// (2333,1,[spit_ball,][5,6,]), with no comma between the two bracketed groups.
				sb.Append("[");
				foreach (var v_spitball in spitball) {
					sb.Append(v_spitball).Append(",");
				}
				sb.Append("]");
				sb.Append("[");
				foreach (var v_skinneedlingballids in skinneedlingballids) {
					sb.Append(v_skinneedlingballids).Append(",");
				}
				sb.Append("]");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
