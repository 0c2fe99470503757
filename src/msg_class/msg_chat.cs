/*
 * Defines the chat messages: a client request that sends text with an auth block, a server notice
 * carrying a chat item code, and the server broadcast of a chat line with sender details and time.
 * Each class follows the same cycle. Unmarshal(byte[]) refills a per-object stream and has a new
 * Data read its fields. Process passes the result to listeners, or logs an error when none are
 * registered. Marshal(object) writes a Data back out in the same field order.
 */
namespace msg_class {
  /// <summary>
  /// 发聊天内容(c2s)
  /// </summary>
  public class chat_c2s : IProtocol {
    public static readonly ushort MSGID = 421;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    /// <summary>
    /// A single decode stream is shared by every Unmarshal call on this protocol object.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();
    /// <summary>
    /// Logs an error when no listener is attached; in that case nothing in this class handles the
    /// message.
    /// </summary>
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:chat_c2s no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((chat_c2s.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      chat_c2s.Data data = new chat_c2s.Data();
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
      /// Set in both constructors from GetHttpAuth(421), so callers never supply it; Unmarshal
      /// decodes into this existing object.
      /// </summary>
      public http_auth auth;
      /// <summary>
      /// 发送内容
      /// </summary>
      public string msginfo;

      public Data() {
        this.msgid = 421;
        this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(421);
        this.msginfo = string.Empty;
      }

      /// <summary>
      /// Only the text is passed in; msgid and auth come from the fixed id 421.
      /// </summary>
      public Data(string msginfo) {
        this.msgid = 421;
        this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(421);
        this.msginfo = msginfo;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Wire order is msgid, auth, msginfo; Unmarshal reads the same three in that order, so auth
      /// must be decoded before the text.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.auth);
        os.Marshal(this.msginfo);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.auth.Unmarshal(os);
        this.msginfo = os.Unmarshal_string();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: text hi gives (421,A,hi,), where A is whatever the auth object's ToString
      /// returns.
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.auth).Append(',');
        sb.Append(this.msginfo).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 用道具聊天内容(s2c)
  /// </summary>
  public class chat_item_s2c : IProtocol {
    public static readonly ushort MSGID = 1003;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:chat_item_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((chat_item_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      chat_item_s2c.Data data = new chat_item_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Payload of message 1003: just the id and a uint item code.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 聊天物代码
      /// </summary>
      public uint chatitem;

      public Data() {
        this.msgid = 1003;
        this.chatitem = 0;
      }

      public Data(uint chatitem) {
        this.msgid = 1003;
        this.chatitem = chatitem;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Only two fields, msgid then chatitem; e.g. chatitem 7 prints as (1003,7,).
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.chatitem);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.chatitem = os.Unmarshal_uint();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.chatitem).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 广播聊天内容(s2c)
  /// </summary>
  public class chat_s2c : IProtocol {
    public static readonly ushort MSGID = 422;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:chat_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((chat_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      chat_s2c.Data data = new chat_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Broadcast payload of message 422; type is an int on the wire, and the documented values are
    /// 0, 1 and 2.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 0 world 1 guild 2 玩家系统通知
      /// </summary>
      public int type;
      /// <summary>
      /// 角色id
      /// </summary>
      public long roleid;
      /// <summary>
      /// 角色名
      /// </summary>
      public string rolename;
      /// <summary>
      /// 角色头像
      /// </summary>
      public ushort roleicon;
      /// <summary>
      /// 发送内容
      /// </summary>
      public string msginfo;
      /// <summary>
      /// 发言时间
      /// </summary>
      public uint chattime;

      public Data() {
        this.msgid = 422;
        this.type = 0;
        this.roleid = 0;
        this.rolename = string.Empty;
        this.roleicon = 0;
        this.msginfo = string.Empty;
        this.chattime = 0;
      }

      /// <summary>
      /// Sets every field from the arguments except msgid, which is fixed at 422.
      /// </summary>
      public Data(int type, long roleid, string rolename, ushort roleicon, string msginfo, uint chattime) {
        this.msgid = 422;
        this.type = type;
        this.roleid = roleid;
        this.rolename = rolename;
        this.roleicon = roleicon;
        this.msginfo = msginfo;
        this.chattime = chattime;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Seven fields in wire order, with the two strings in the fourth and sixth positions; adding
      /// a field means updating Unmarshal at the matching position.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.type);
        os.Marshal(this.roleid);
        os.Marshal(this.rolename);
        os.Marshal(this.roleicon);
        os.Marshal(this.msginfo);
        os.Marshal(this.chattime);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.type = os.Unmarshal_int();
        // roleid is a signed long, so it is read with Unmarshal_long to mirror the signed write.
        this.roleid = os.Unmarshal_long();
        this.rolename = os.Unmarshal_string();
        this.roleicon = os.Unmarshal_ushort();
        this.msginfo = os.Unmarshal_string();
        this.chattime = os.Unmarshal_uint();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: type 0, roleid 5, rolename Bo, icon 3, text hi and chattime 100 give
      /// (422,0,5,Bo,3,hi,100,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.type).Append(',');
        sb.Append(this.roleid).Append(',');
        sb.Append(this.rolename).Append(',');
        sb.Append(this.roleicon).Append(',');
        sb.Append(this.msginfo).Append(',');
        sb.Append(this.chattime).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }
}
