/*
 * Defines the two server notices for a player going offline (2344) and coming online (2349); both
 * carry the same payload of msgid and player id. Unmarshal(byte[]) loads the bytes into a stream
 * kept on the protocol object and decodes them into a new Data. Process forwards that Data to
 * listeners or logs an error, and Marshal(object) writes msgid then playerid.
 */
namespace msg_class {
  /// <summary>
  /// 客户端断线
  /// </summary>
  public class client_offline_s2c : IProtocol {
    /// <summary>
    /// This id is separate from client_online_s2c even though the payload layout is identical; the
    /// Data constructors repeat 2344.
    /// </summary>
    public static readonly ushort MSGID = 2344;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:client_offline_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((client_offline_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      client_offline_s2c.Data data = new client_offline_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Layout shared with the online notice: a ushort msgid followed by a ulong playerid.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 角色id
      /// </summary>
      public ulong playerid;

      public Data() {
        this.msgid = 2344;
        this.playerid = 0;
      }

      public Data(ulong playerid) {
        this.msgid = 2344;
        this.playerid = playerid;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Unmarshal reads these two fields back in the same order.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.playerid);
        return os;
      }

      /// <summary>
      /// The id read from the bytes replaces msgid without being checked against 2344, so decoding
      /// an online notice with this class would leave msgid at 2349.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.playerid = os.Unmarshal_ulong();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: playerid 77 gives (2344,77,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.playerid).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 客户端上线
  /// </summary>
  public class client_online_s2c : IProtocol {
    /// <summary>
    /// Online notice id; the Data below repeats 2349 in both constructors.
    /// </summary>
    public static readonly ushort MSGID = 2349;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:client_online_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((client_online_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      client_online_s2c.Data data = new client_online_s2c.Data();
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
      /// 角色id
      /// </summary>
      public ulong playerid;

      public Data() {
        this.msgid = 2349;
        this.playerid = 0;
      }

      public Data(ulong playerid) {
        this.msgid = 2349;
        this.playerid = playerid;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Same two-field order as the offline notice.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.playerid);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.playerid = os.Unmarshal_ulong();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: playerid 77 gives (2349,77,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.playerid).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }
}
