/*
 * Decodes and encodes message 109, which holds only a list of notice_info entries and, unlike the
 * request messages, no auth block. Unmarshal(byte[]) refills the shared ummarshalOct stream and
 * builds an empty Data. That Data reads the msgid, a ushort count and then that many entries.
 * Process then passes the Data to the registered listeners, or logs an error when there are none.
 */
using System;
using System.Text;
using System.Collections.Generic;
 
namespace msg_class {
	public class  server_notice_s2c : IProtocol {
		public static readonly ushort MSGID = 109;//=0x6d
		event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId(){ return MSGID;}
		public void AddReciveListener( ProtocolDelegate p ) { onReciveEvent += p;}
		public void RemoveReciveListener( ProtocolDelegate p ) {onReciveEvent -= p;}
		public void Process(System.Object data) {
			if(onReciveEvent!=null){	onReciveEvent(data);	}else{	UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:server_notice_s2c no handle ");}
		}

		private OctetsStream ummarshalOct = new OctetsStream();
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		public object Unmarshal(byte[] stream){
			Data remData = new Data();
			ummarshalOct.Replace(stream);
			ummarshalOct.Init();
			remData.Unmarshal(ummarshalOct);
			return remData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			/// <summary>
			/// The parameterless constructor creates this list empty, so a decoded Data starts with
			/// no entries.
			/// </summary>
			public List<notice_info> notices;
			private OctetsStream _os_ = new OctetsStream();

		public Data(){
			msgid = 109;
			notices = new List<notice_info>();
		}
		/// <summary>
		/// Keeps the caller's list itself, not a copy, so later changes to that list appear when
		/// this Data is marshalled.
		/// </summary>
		public Data(List<notice_info> _notices_){
			msgid = 109;
			notices = _notices_;
		}
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			// The count is cast to ushort, so more than 65535 notices cannot be counted correctly.
			os.Marshal((ushort)notices.Count);
			foreach(notice_info _v_ in notices){
				os.Marshal(_v_);
			}			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			{
				// For a count of 2, two notice_info objects are created, and each reads its own
				// bytes from the same stream in turn.
				int _n_ = (int)os.Unmarshal_ushort();
				for(; _n_ > 0; --_n_){
					notice_info _v_ = new notice_info();
					_v_.Unmarshal(os);
					notices.Add(_v_);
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
		/// <summary>
		/// An empty list gives "(109,[],)".
		/// </summary>
		public override string ToString (){
			StringBuilder strBuilder = new StringBuilder ();
			strBuilder.Append ('(');
			strBuilder.Append (msgid).Append (',');
			strBuilder.Append ('[');
			foreach (var _v_ in notices ){
				strBuilder.Append (_v_).Append (',');
			}
			strBuilder.Append (']');
			strBuilder.Append (')');
			return strBuilder.ToString ();
		}
		}//end Data
	}//end  s2c  
	}
