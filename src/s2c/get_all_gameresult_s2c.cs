/*
 * Encodes and decodes message 222, whose body is a message id followed by a ushort-counted list of
 * gameresult records. Marshal and Data.ToBytes write the count and then each record's fields.
 * Unmarshal reads the count and builds that many new gameresult objects into a fresh Data. Process
 * hands the decoded Data to the listeners, or logs an error when none exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace msg_class{
public class get_all_gameresult_s2c : IProtocol{
	public static readonly ushort MSGID = 222;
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
	/// Listeners receive the Data as an object and must cast it themselves.
	/// </summary>
	public void Process(object data){
		if (null != onReciveEvent) {
			onReciveEvent(data);			
		}
		else{
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:"+ "get_all_gameresult_s2c"+" no handle ");
		}
	}
	public byte[] Marshal(object data){
		OctetsStream os = new OctetsStream();
		Data d = (Data)data;
		d.Marshal(os);
		return os.GetBytes();
    }
	/// <summary>
	/// Each call yields a new Data, so its results list contains only this message's records.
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
		public List <gameresult> results ;   
		public Data(){
			this.msgid = MSGID;
			results = new List <gameresult>();
		}
		/// <summary>
		/// The caller's list is stored by reference, so changing it later changes what Marshal
		/// writes.
		/// </summary>
		public Data(List <gameresult> results){
			this.msgid = MSGID;
			this.results = results;
		}

		/// <summary>
		/// The list must hold at most 65535 records, since the count is written as a ushort. Two
		/// records write count 2, then the thirteen fields of each record in gameresult's order.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal( msgid );
			os.Marshal((ushort) results.Count );
			foreach ( gameresult val in results ){
				os.Marshal((IMarshal) val);
			}
			return os;
		}
		/// <summary>
		/// The loop runs once per counted record, so a count of 0 leaves results empty.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			for ( int i_results = os.Unmarshal_ushort() ; i_results>0 ; --i_results ){
				gameresult val = new gameresult();
				val.Unmarshal( os);
				results.Add( val );
			}
			return os;
		}

        private OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// The stream is reset before writing, so repeated calls do not accumulate earlier bytes.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }

        /// <summary>
        /// Each record prints through gameresult.ToString inside brackets, for example
        /// "(222,[(...),])".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(this.msgid).Append(",");
            sb.Append("[");
            foreach (var val in this.results)
            {
                sb.Append(val).Append(",");
            }
            sb.Append("]");
            sb.Append(")");
            return sb.ToString();
        }
    }
}}
