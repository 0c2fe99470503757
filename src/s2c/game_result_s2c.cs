/*
 * Encodes and decodes message 2325, carrying a message id, a list of result entries and a game id
 * string. Unlike the client messages, Data has no auth block. The list goes on the wire as a
 * ushort count followed by each element, and the game id comes after the whole list. Process
 * forwards a decoded Data to the listeners, or logs an error when none are registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace msg_class{
public class game_result_s2c : IProtocol{
	public static readonly ushort MSGID = 2325;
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
	/// Decoded data reaches handlers only if at least one listener was added before the message
	/// arrived.
	/// </summary>
	public void Process(object data){
		if (null != onReciveEvent) {
			onReciveEvent(data);			
		}
		else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:"+ "game_result_s2c"+" no handle ");
		}
	}
	public byte[] Marshal(object data){
		OctetsStream os = new OctetsStream();
		Data d = (Data)data;
		d.Marshal(os);
		return os.GetBytes();
    }
	/// <summary>
	/// Decoding always starts from a new Data with an empty list, so entries from earlier messages
	/// do not pile up.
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
		public List <result> resultdata ;   
		public string gameid;    
		public Data(){
			this.msgid = MSGID;
			resultdata = new List <result>();
			gameid = string.Empty;
		}
		/// <summary>
		/// The resultdata list is stored by reference, so changes the caller makes later affect
		/// what is sent.
		/// </summary>
		public Data(List <result> resultdata,string gameid){
			this.msgid = MSGID;
			this.resultdata = resultdata;
			this.gameid = gameid;
		}

		/// <summary>
		/// gameid follows the list, so a reader must consume all counted result entries before it
		/// can reach the string.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal( msgid );
			// The list must hold at most 65535 entries for this ushort count to match. An empty
			// list writes count 0 and goes straight on to gameid.
			os.Marshal((ushort) resultdata.Count );
			foreach ( result val in resultdata ){
				os.Marshal((IMarshal) val);
			}
			os.Marshal( gameid );
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Each step builds and fills a new result and appends it; a count of 0 leaves the list
			// empty.
			for ( int i_resultdata = os.Unmarshal_ushort() ; i_resultdata>0 ; --i_resultdata ){
				result val = new result();
				val.Unmarshal( os);
				resultdata.Add( val );
			}
			gameid = os.Unmarshal_string();
			return os;
		}

        private OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// The stream is reset before marshalling, so each call returns only this message's bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// No comma separates the closing bracket from gameid, so one result r and gameid "g" print
        /// as "(2325,[r,]g,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(this.msgid).Append(",");
            sb.Append("[");
            foreach (var val in this.resultdata)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append(this.gameid).Append(",");
            sb.Append(")");
            return sb.ToString();
        }
    }
}}
