/*
 * Encodes and decodes message 2322, which carries a player id, a list of spit_skill_ball entries
 * and a list of pull_skinneed entries. Decoded messages go to registered listeners. Each list
 * travels as a ushort count followed by its elements, in that order. Unmarshal reuses one stream
 * per protocol object, and ToBytes reuses one stream per Data.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System.Collections.Generic;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class spit_skill_s2c : IProtocol{
		public static  readonly ushort MSGID = 2322;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "spit_skill_s2c" + " no handle ");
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
			public ulong playerid;
			public List<spit_skill_ball> spitskillballs;
			public List<pull_skinneed> pulls;
			public Data() {
				msgid = MSGID;
				playerid = 0;
				spitskillballs = new List<spit_skill_ball>();
				pulls = new List<pull_skinneed>();
			}
			public Data (ulong playerid, List<spit_skill_ball> spitskillballs, List<pull_skinneed> pulls )  {
				this.msgid = MSGID;
				this.playerid = playerid;
				this.spitskillballs = spitskillballs;
				this.pulls = pulls;
			}
			
			/// <summary>
			/// This order is the wire layout: msgid, playerid, then each list as a count followed
			/// by its elements. The counts are cast to ushort, so each list must stay at or below
			/// 65535 entries.
			/// </summary>
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(playerid);
				os.Marshal((ushort)spitskillballs.Count);
				foreach (spit_skill_ball v_spitskillballs in spitskillballs) {
					os.Marshal(v_spitskillballs);
				}
				os.Marshal((ushort)pulls.Count);
				foreach (pull_skinneed v_pulls in pulls) {
					os.Marshal(v_pulls);
				}
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				playerid = os.Unmarshal_ulong();
				// The first count decides how many spit_skill_ball records are built and appended.
				// For example, 0 moves straight on to the pulls count.
				for (int i_spitskillballs = os.Unmarshal_ushort(); i_spitskillballs > 0; --i_spitskillballs) {
					spit_skill_ball v;
					v = new spit_skill_ball(); v.Unmarshal(os);
					spitskillballs.Add(v);
				}
				// The pulls count is read only after every spit_skill_ball record has been
				// consumed.
				for (int i_pulls = os.Unmarshal_ushort(); i_pulls > 0; --i_pulls) {
					pull_skinneed v;
					v = new pull_skinneed(); v.Unmarshal(os);
					pulls.Add(v);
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
				sb.Append(playerid).Append(","); 
				// For example, playerid 8, one spit_skill_ball and no pulls give
				// (2322,8,[ball,][]), where ball is that entry's own text.
				sb.Append("[");
				foreach (var v_spitskillballs in spitskillballs) {
					sb.Append(v_spitskillballs).Append(",");
				}
				sb.Append("]");
				sb.Append("[");
				foreach (var v_pulls in pulls) {
					sb.Append(v_pulls).Append(",");
				}
				sb.Append("]");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
