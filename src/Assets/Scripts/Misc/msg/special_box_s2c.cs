/*
 * Encodes and decodes message 421, which carries a type, a timer, a list of item entries, a list
 * of exchange entries, a gold box count and a quality. Decoded messages go to registered
 * listeners. Each list travels as a ushort count followed by its elements, and Unmarshal reads
 * that count to know how many elements to build. Unmarshal reuses one stream held by the protocol
 * object, and ToBytes reuses one stream held by each Data.
 */
namespace msg_class {
    using UnityEngine;
	using System.Runtime.InteropServices;
	using LuaFramework;
	using System.Collections.Generic;
	using System;
	using System.Security.Cryptography;
	using System.Text;
	public class special_box_s2c : IProtocol{
		public static  readonly ushort MSGID = 421;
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
				Debug.LogError("!!!!!!!! error: s2c  msgname:" + "special_box_s2c" + " no handle ");
			}
        }
		/// <summary>
		/// Every Unmarshal call on this instance reuses this stream, and its contents are replaced
		/// on each call.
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
			public ushort type;
			public uint timer;
			public List<itemdata> items;
			public List<exchange> exchanges;
			public ushort goldbox_num;
			public ushort quality;
			public Data() {
				msgid = MSGID;
				type = 0;
				timer = 0;
				items = new List<itemdata>();
				exchanges = new List<exchange>();
				goldbox_num = 0;
				quality = 0;
			}
			public Data (ushort type, uint timer, List<itemdata> items, List<exchange> exchanges, ushort goldbox_num, ushort quality )  {
				this.msgid = MSGID;
				this.type = type;
				this.timer = timer;
				this.items = items;
				this.exchanges = exchanges;
				this.goldbox_num = goldbox_num;
				this.quality = quality;
			}
			
			public OctetsStream Marshal (OctetsStream os) {
				os.Marshal(msgid);
				os.Marshal(type);
				os.Marshal(timer);
				// The count is cast to ushort, so the list must hold at most 65535 entries for the
				// written count to match the elements that follow. For example, 3 items write the
				// count 3 and then three itemdata records.
				os.Marshal((ushort)items.Count);
				foreach (itemdata v_items in items) {
					os.Marshal(v_items);
				}
				os.Marshal((ushort)exchanges.Count);
				foreach (exchange v_exchanges in exchanges) {
					os.Marshal(v_exchanges);
				}
				// goldbox_num and quality come after both lists, so a reader reaches them only
				// after consuming every list element.
				os.Marshal(goldbox_num);
				os.Marshal(quality);
				return os;
			}
			 
			public OctetsStream Unmarshal (OctetsStream os){
				msgid = os.Unmarshal_ushort();
				type = os.Unmarshal_ushort();
				timer = os.Unmarshal_uint();
				// The count read first drives the loop. A count of 0 goes straight to exchanges,
				// and a count of 2 builds and appends two itemdata records. Entries are appended,
				// so calling Unmarshal on a Data that already holds items keeps the old ones.
				for (int i_items = os.Unmarshal_ushort(); i_items > 0; --i_items) {
					itemdata v;
					v = new itemdata(); v.Unmarshal(os);
					items.Add(v);
				}
				// The exchanges loop works like the items loop, building one exchange per counted
				// entry and appending it.
				for (int i_exchanges = os.Unmarshal_ushort(); i_exchanges > 0; --i_exchanges) {
					exchange v;
					v = new exchange(); v.Unmarshal(os);
					exchanges.Add(v);
				}
				goldbox_num = os.Unmarshal_ushort();
				quality = os.Unmarshal_ushort();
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
				sb.Append(type).Append(",");
				sb.Append(timer).Append(",");
				// Each list prints as a bracketed group, with no comma after the closing bracket.
				// For example, type 1, timer 30, one item, no exchanges, goldbox_num 2 and quality
				// 3 give (421,1,30,[item,][]2,3,).
				sb.Append("[");
				foreach (var v_items in items) {
					sb.Append(v_items).Append(",");
				}
				sb.Append("]");
				sb.Append("[");
				foreach (var v_exchanges in exchanges) {
					sb.Append(v_exchanges).Append(",");
				}
				sb.Append("]");
				sb.Append(goldbox_num).Append(",");
				sb.Append(quality).Append(",");
				sb.Append(")");
				return sb.ToString();
			}
		}
	}
}
