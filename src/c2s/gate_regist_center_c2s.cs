/*
 * Encodes and decodes message 55, carrying a message id, an auth block, a list of server ids and a
 * list of gate_player entries. Each list goes on the wire as a ushort count followed by its
 * elements. Unmarshal reads that count and adds exactly that many items to the freshly constructed
 * lists. Process hands decoded Data to the listeners, or logs an error when there are none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace msg_class{
public class gate_regist_center_c2s : IProtocol{
	public static readonly ushort MSGID = 55;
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
	public void Process(object data){
		if (null != onReciveEvent) {
			onReciveEvent(data);			
		}
		else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:"+ "gate_regist_center_c2s"+" no handle ");
		}
	}
	public byte[] Marshal(object data){
		OctetsStream os = new OctetsStream();
		Data d = (Data)data;
		d.Marshal(os);
		return os.GetBytes();
    }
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
		public http_auth auth;
		public List <ushort> serverids ;   
		public List <gate_player> gate ;   
		public Data(){
			this.msgid = MSGID;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
			serverids = new List <ushort>();
			gate = new List <gate_player>();
		}
		/// <summary>
		/// The caller's lists are stored by reference, not copied, so later changes to them show up
		/// in what Marshal sends.
		/// </summary>
		public Data(List <ushort> serverids,List <gate_player> gate){
			this.msgid = MSGID;
			auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
			this.serverids = serverids;
			this.gate = gate;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal( msgid );
			os.Marshal( (IMarshal) auth );
			// The count is written as a ushort, so the list must hold at most 65535 items for the
			// prefix to match. For example, serverids [3,7] is written as ushort 2, then 3, then
			// 7.
			os.Marshal((ushort) serverids.Count );
			foreach ( ushort val in serverids ){
				os.Marshal(val);
			}
			// Each gate_player writes its own fields after this count, in the order set by
			// gate_player.Marshal.
			os.Marshal((ushort) gate.Count );
			foreach ( gate_player val in gate ){
				os.Marshal((IMarshal) val);
			}
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal( os );
			// The loop counts down from the wire count, so a count of 0 reads nothing and leaves
			// the list empty. Items are appended to the list the constructor created.
			for ( int i_serverids = os.Unmarshal_ushort() ; i_serverids>0 ; --i_serverids ){
				ushort val = os.Unmarshal_ushort();
				serverids.Add( val );
			}
			// A new gate_player is built and filled for each element, so entries never share
			// state.
			for ( int i_gate = os.Unmarshal_ushort() ; i_gate>0 ; --i_gate ){
				gate_player val = new gate_player();
				val.Unmarshal( os);
				gate.Add( val );
			}
			return os;
		}

        private OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// Lists print as "[a,b,]" with no comma after the closing bracket, so serverids [3,7] and
        /// an empty gate give "(55,A,[3,7,][])".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(this.msgid).Append(",");
            sb.Append(this.auth).Append(",");
            sb.Append("[");
            foreach (var val in this.serverids)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append("[");
            foreach (var val in this.gate)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append(")");
            return sb.ToString();
        }
    }
}}
