/*
 * Defines server-to-client message 482, which carries a list of int emoji IDs, a result code and a
 * flag. Data writes msgid, a ushort count, each ID, then result and flag, and reads them back in
 * that order, so result and flag are reached only after all counted IDs. The outer class decodes
 * incoming bytes into a new Data and passes it to subscribed listeners through Process.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class equip_emoji_s2c:IProtocol{
	public equip_emoji_s2c(){
	}
	public static readonly ushort MSGID = 482;
	public class Data :IMarshal{
		public ushort msgid;
		public List<int> emojiids;
		public ushort result;
		public short flag;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 482;
			emojiids = new List<int>();
			result = 0;
			this.flag = 0;
		}
		public Data(List<int> emojiids, ushort result,  short flag){
			msgid = 482;
			this.emojiids = emojiids;
			this.result = result;
			this.flag = flag;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			// The count is cast to ushort, so emojiids must stay at or below 65535 for the reader
			// to find result and flag after it.
			os.Marshal((ushort)emojiids.Count);
			foreach( int item in emojiids ){
				os.Marshal( item );
			}
			os.Marshal(result);
			os.Marshal(flag);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			for (int i5 = os.Unmarshal_ushort(); i5 > 0; i5--) {
				int item = os.Unmarshal_int();
				emojiids.Add( item );
			}
			result = os.Unmarshal_ushort();
			flag = os.Unmarshal_short();
			return os;
		}
		public byte[] ToBytes(){
			_os_.Clear();
			_os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		public override string ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append('[');
			foreach (int item in emojiids) {
				sb.Append( item ).Append(',');
			}
			sb.Append(']');
			// No comma follows ']', so IDs [3,4] with result 0 and flag 1 print as
			// "(482,[3,4,]0,1,)".
			sb.Append(result).Append(',');
			sb.Append(flag).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}

	
	private OctetsStream ummarshalOct = new OctetsStream();

	public static ushort GetMsgId() {
        return MSGID;
    }
    //self define code
    private event ProtocolDelegate onReciveEvent;

	public void AddReciveListener(ProtocolDelegate p) {
        onReciveEvent += p;

    }
    public void RemoveReciveListener(ProtocolDelegate p) {
        onReciveEvent -= p;

    }
    public void Process(object data) {

        if (onReciveEvent != null) {
            onReciveEvent(data);
        }else{
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:equip_emoji_s2c no handle ");
        }
    }
    public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		(( Data )data).Marshal(os);
		return os.GetBytes();
	}
    public object Unmarshal(byte[] stream) {
		Data data = new Data();
		// Each call overwrites the shared ummarshalOct with the new bytes before decoding.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
        return data;
	}
}
}
