/*
 * Defines server-to-client message 2326, which carries a player ID, two ball IDs, a list of ball
 * records and a float weight. Data writes these in declared order, with the list as a ushort count
 * followed by each ball, and reads them back the same way, so the weight sits after the last ball
 * on the wire. The outer IProtocol class turns incoming bytes into a Data object and passes it to
 * subscribed listeners.
 */
using System.Collections.Generic;
using System.Text;

namespace msg_class {
public class eat_skinneedling_s2c:IProtocol{
	public eat_skinneedling_s2c(){
	}
	public static readonly ushort MSGID = 2326;
	public class Data :IMarshal{
		public ushort msgid;
		public ulong playerid;
		public ushort playballid;
		public ushort skinneedlingballid;
		public List<ball> createballs;
		public float playballweight;
		private OctetsStream _os_ = new OctetsStream();
		public Data(){
			msgid = 2326;
			playerid = 0;
			playballid = 0;
			skinneedlingballid = 0;
			createballs = new List<ball>();
			playballweight = 0.0f;
		}
		public Data(ulong playerid, ushort playballid, ushort skinneedlingballid, List<ball> createballs, float playballweight){
			msgid = 2326;
			this.playerid = playerid;
			this.playballid = playballid;
			this.skinneedlingballid = skinneedlingballid;
			this.createballs = createballs;
			this.playballweight = playballweight;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(playerid);
			os.Marshal(playballid);
			os.Marshal(skinneedlingballid);
			os.Marshal((ushort)createballs.Count);
			foreach( ball item in createballs ){
				os.Marshal( item );
			}
			// This is written after the list, so the reader can only reach the weight after
			// consuming exactly the counted balls.
			os.Marshal(playballweight);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			playerid = os.Unmarshal_ulong();
			playballid = os.Unmarshal_ushort();
			skinneedlingballid = os.Unmarshal_ushort();
			// Each ball is built empty and fills itself from the stream. A count of 0 skips the
			// loop and leaves createballs empty.
			for (int i4 = os.Unmarshal_ushort(); i4 > 0; i4--) {
				ball item = new ball();
				item.Unmarshal ( os );
				createballs.Add( item );
			}
			playballweight = os.Unmarshal_float();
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
			sb.Append(playerid).Append(',');
			sb.Append(playballid).Append(',');
			sb.Append(skinneedlingballid).Append(',');
			sb.Append('[');
			foreach (ball item in createballs) {
				sb.Append( item ).Append(',');
			}
			sb.Append(']');
			// No comma separates ']' from the weight, so playerid 7, ball IDs 3 and 4, an empty
			// list and weight 2 print as "(2326,7,3,4,[]2,)".
			sb.Append(playballweight).Append(',');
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
             UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:eat_skinneedling_s2c no handle ");
        }
    }
    public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		(( Data )data).Marshal(os);
		return os.GetBytes();
	}
    /// <summary>
    /// Decodes into a new Data so the list starts empty. The shared ummarshalOct is overwritten
    /// with the incoming bytes on each call.
    /// </summary>
    public object Unmarshal(byte[] stream) {
		Data data = new Data();
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
        return data;
	}
}
}
