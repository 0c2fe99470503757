/*
 * Encodes and decodes message 51, whose body is a message id, a list of gate_server entries, two
 * string lists named whiteaccounts and blackaccounts, and a one-byte ip_state. Each list is
 * written as a ushort count followed by its elements, and each gate_server carries its own nested
 * kv list. Unmarshal reads the lists back in the same order into a new Data. Process then passes
 * that Data to the listeners, or logs an error when there are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace msg_class{
public class game_serverlist_s2c : IProtocol{
	public static readonly ushort MSGID = 51;
	private event ProtocolDelegate onReciveEvent;
	public static ushort GetMsgId() {
		return MSGID;
	}
    public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent += p;
    }

    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent -= p;
    }
	/// <summary>
	/// Without a listener the decoded server list is discarded after the error log.
	/// </summary>
	public void Process(object data){
		if (null != onReciveEvent) {
			onReciveEvent(data);			
		}
		else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:"+ "game_serverlist_s2c"+" no handle ");
		}
	}
	public byte[] Marshal(object data){
		OctetsStream os = new OctetsStream();
		Data d = (Data)data;
		d.Marshal(os);
		return os.GetBytes();
    }
	/// <summary>
	/// A new Data is filled on every decode, while the protocol's single stream is reloaded with
	/// the new bytes.
	/// </summary>
	public object Unmarshal(byte[] stream){
		Data d = new Data();
		ummarshalOct.Replace(stream);
        ummarshalOct.Init();
		d.Unmarshal(ummarshalOct);
		return d;
	}
    private OctetsStream ummarshalOct = new OctetsStream();
	public class Data : IMarshal
	{
		public ushort msgid;
		public List <gate_server> gates ;   
		public List <string> whiteaccounts ;   
		public List <string> blackaccounts ;   
		public byte ip_state;    
		public Data(){
			this.msgid = MSGID;
			gates = new List <gate_server>();
			whiteaccounts = new List <string>();
			blackaccounts = new List <string>();
			ip_state =(byte) 0;
		}
		/// <summary>
		/// All three lists are kept by reference, not copied, so later changes by the caller show
		/// up when the message is marshalled.
		/// </summary>
		public Data(List <gate_server> gates,List <string> whiteaccounts,List <string> blackaccounts,byte ip_state){
			this.msgid = MSGID;
			this.gates = gates;
			this.whiteaccounts = whiteaccounts;
			this.blackaccounts = blackaccounts;
			this.ip_state = ip_state;
		}

		/// <summary>
		/// Order is msgid, gates, whiteaccounts, blackaccounts, ip_state; the byte comes last, so
		/// every list must be fully written before it.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal( msgid );
			// Each count is a ushort, so each list may hold at most 65535 items. For example, one
			// gate with two attrs, no white entries and one black entry "b" writes 1, the gate's
			// id, 2 and its kvs, then 0, then 1 and "b".
			os.Marshal((ushort) gates.Count );
			foreach ( gate_server val in gates ){
				os.Marshal((IMarshal) val);
			}
			os.Marshal((ushort) whiteaccounts.Count );
			foreach ( string val in whiteaccounts ){
				os.Marshal(val);
			}
			os.Marshal((ushort) blackaccounts.Count );
			foreach ( string val in blackaccounts ){
				os.Marshal(val);
			}
			os.Marshal( ip_state );
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Each gate_server reads its own id and kv count, so the nested loops consume exactly
			// what Marshal produced.
			for ( int i_gates = os.Unmarshal_ushort() ; i_gates>0 ; --i_gates ){
				gate_server val = new gate_server();
				val.Unmarshal( os);
				gates.Add( val );
			}
			// A count of 0 skips straight to the next list's count.
			for ( int i_whiteaccounts = os.Unmarshal_ushort() ; i_whiteaccounts>0 ; --i_whiteaccounts ){
				string val = os.Unmarshal_string();
				whiteaccounts.Add( val );
			}
			// The blackaccounts count is read only after every whiteaccounts string has been
			// consumed.
			for ( int i_blackaccounts = os.Unmarshal_ushort() ; i_blackaccounts>0 ; --i_blackaccounts ){
				string val = os.Unmarshal_string();
				blackaccounts.Add( val );
			}
			// ip_state is read last as one byte, matching its single-byte write in Marshal.
			ip_state = os.Unmarshal_byte();
			return os;
		}

        private OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// The shared stream is cleared and reinitialised before writing, so no earlier output
        /// remains.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// Lists print back to back with no separator between them, for example
        /// "(51,[(4,[]),][][b,]0,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(this.msgid).Append(",");
            sb.Append("[");
            foreach (var val in this.gates)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append("[");
            foreach (var val in this.whiteaccounts)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append("[");
            foreach (var val in this.blackaccounts)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append(this.ip_state).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}}
