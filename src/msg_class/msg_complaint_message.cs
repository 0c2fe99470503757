/*
 * Defines the complaint exchange: the client request names the reported player and a string id and
 * carries an auth block, and the server reply carries a uint result. Both classes decode through a
 * stream kept on the protocol object and pass the decoded Data to listeners in Process. Encoding
 * goes through Marshal(object), which casts to that class's own Data type. The field order in each
 * Data's Marshal and Unmarshal is the wire layout, and the two must stay in step.
 */
namespace msg_class {
  /// <summary>
  /// 提交投诉(c2s)
  /// </summary>
  public class complaint_message_c2s : IProtocol {
    public static readonly ushort MSGID = 724;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:complaint_message_c2s no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((complaint_message_c2s.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      complaint_message_c2s.Data data = new complaint_message_c2s.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// Taken from GetHttpAuth(724) by both constructors; decoding fills this object in place.
      /// </summary>
      public http_auth auth;
      /// <summary>
      /// 被投诉玩家id
      /// </summary>
      public ulong playerid;
      /// <summary>
      /// 申请id
      /// </summary>
      public string dataid;

      public Data() {
        this.msgid = 724;
        this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(724);
        this.playerid = 0;
        this.dataid = string.Empty;
      }

      /// <summary>
      /// Callers pass only the target player and dataid; msgid and auth are fixed by id 724.
      /// </summary>
      public Data(ulong playerid, string dataid) {
        this.msgid = 724;
        this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(724);
        this.playerid = playerid;
        this.dataid = dataid;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Wire order is msgid, auth, playerid, dataid; Unmarshal follows the same order.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.auth);
        os.Marshal(this.playerid);
        os.Marshal(this.dataid);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.auth.Unmarshal(os);
        this.playerid = os.Unmarshal_ulong();
        this.dataid = os.Unmarshal_string();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: playerid 8 and dataid x1 give (724,A,8,x1,), where A is the auth object's text.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.auth).Append(',');
        sb.Append(this.playerid).Append(',');
        sb.Append(this.dataid).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 投诉反馈(s2c)
  /// </summary>
  public class complaint_message_s2c : IProtocol {
    public static readonly ushort MSGID = 725;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:complaint_message_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((complaint_message_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      complaint_message_s2c.Data data = new complaint_message_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Reply payload of message 725; the meaning of each result number is not defined here.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 投诉结果
      /// </summary>
      public uint result;

      public Data() {
        this.msgid = 725;
        this.result = 0;
      }

      public Data(uint result) {
        this.msgid = 725;
        this.result = result;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Two fields: msgid, then result as a uint.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.result);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.result = os.Unmarshal_uint();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: result 1 gives (725,1,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.result).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }
}
