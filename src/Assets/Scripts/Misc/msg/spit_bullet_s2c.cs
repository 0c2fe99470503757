/*
 * Encodes and decodes message 2337, which carries a ball id, a list of bullet entries, a skill
 * ball weight as a float and a skill id. Decoded messages go to registered listeners. The bullet
 * list travels as a ushort count followed by each bullet. The weight and skill id come after the
 * list, so a reader must finish the whole list before reaching them. Unmarshal reuses one stream
 * per protocol object.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System.Collections.Generic;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_bullet_s2c : IProtocol{
		public static  readonly ushort MSGID = 2337;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "spit_bullet_s2c" + " no handle ");
			}
        }
		/// <summary>
		/// Every Unmarshal call on this instance reuses this stream, and its bytes are replaced on
		/// each call.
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
			public List<bullet> bullets;
			public float skillballweight;
			public ushort skillid;
			public Data() {
				msgid = MSGID;
				ballid = 0;
				bullets = new List<bullet>();
				skillballweight = 0;
				skillid = 0;
			}
			public Data (ushort ballid, List<bullet> bullets, float skillballweight, ushort skillid )  {
				this.msgid = MSGID;
				this.ballid = ballid;
				this.bullets = bullets;
				this.skillballweight = skillballweight;
				this.skillid = skillid;
			}
			
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(ballid);
				// The count is cast to ushort, so the list must hold at most 65535 bullets for the
				// written count to match the bullets that follow.
				os.Marshal((ushort)bullets.Count);
				foreach (bullet v_bullets in bullets) {
					os.Marshal(v_bullets);
				}
				// The float weight comes right after the last bullet, so any change to the bullet
				// layout shifts where this value is read.
				os.Marshal(skillballweight);
				os.Marshal(skillid);
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				ballid = os.Unmarshal_ushort();
				// The count read first decides how many bullet records are built. For example, 2
				// builds two records and 0 builds none. Records are appended to any already in the
				// list.
				for (int i_bullets = os.Unmarshal_ushort(); i_bullets > 0; --i_bullets) {
					bullet v;
					v = new bullet(); v.Unmarshal(os);
					bullets.Add(v);
				}
				// This must be read as a float, because Marshal writes skillballweight as a float.
				skillballweight = os.Unmarshal_float();
				skillid = os.Unmarshal_ushort();
				return os;
			}
			
			public byte[] ToBytes(){
            	this._os_.Clear();
            	this._os_.Init();
				Marshal(_os_);
                return _os_.GetBytes();
			}
			
			/// <summary>
			/// For example, ballid 4, one bullet, weight 1.5 and skillid 9 give
			/// (2337,4,[bullet,]1.5,9,). The float is formatted by the current culture, so the text
			/// can show 1,5.
			/// </summary>
			public override String ToString() {
				StringBuilder sb = new StringBuilder();
				sb.Append("(");
				sb.Append(msgid).Append(",");
				sb.Append(ballid).Append(","); 
				sb.Append("[");
				foreach (var v_bullets in bullets) {
					sb.Append(v_bullets).Append(",");
				}
				sb.Append("]");
				sb.Append(skillballweight).Append(","); 
				sb.Append(skillid).Append(",");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
