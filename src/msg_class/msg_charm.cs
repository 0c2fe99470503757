/*
 * Defines the wire messages for the charm and friendliness features: one server info notice, a
 * ranking reply, a request and reply for the three-board ranking, and the charmdata ranking entry.
 * Each protocol class pairs a message id with a nested Data payload. Unmarshal(byte[]) loads the
 * bytes into a reused stream and has a new Data read its fields in order. Process then hands the
 * result to registered listeners, and Marshal(object) casts back to Data and writes the same
 * fields in the same order. Reading and writing must mirror each other field for field, so any
 * change to a Data field list has to be made in Marshal, Unmarshal and ToString together.
 */
namespace msg_class {
  /// <summary>
  /// 好友度信息通知(s2c)
  /// </summary>
  public class charm_info_s2c : IProtocol {
    /// <summary>
    /// Message id for this protocol; the Data constructors hardcode the same 755 into msgid, so
    /// both must change together.
    /// </summary>
    public static readonly ushort MSGID = 755;
    /// <summary>
    /// Static accessor for MSGID, usable without an instance.
    /// </summary>
    public static ushort GetMsgId() { return MSGID; }
    /// <summary>
    /// Listeners are kept in a private multicast event, so adding the same delegate twice makes it
    /// run twice per message.
    /// </summary>
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    /// <summary>
    /// A single decode stream is kept per protocol object and refilled by every Unmarshal call, so
    /// two decodes on the same object must not overlap.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();
    /// <summary>
    /// Invokes every registered listener with the decoded object; with none registered the message
    /// is only logged as an error and goes no further.
    /// </summary>
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:charm_info_s2c no handle ");
      }
    }
    /// <summary>
    /// Unlike Unmarshal, this builds a fresh stream on each call; data must be a
    /// charm_info_s2c.Data, since any other type fails the cast with InvalidCastException.
    /// </summary>
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((charm_info_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    /// <summary>
    /// Replace loads the incoming bytes and Init is called before reading; a new Data is made each
    /// time, so results from earlier messages are not shared.
    /// </summary>
    public System.Object Unmarshal(byte[] stream) {
      charm_info_s2c.Data data = new charm_info_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Payload of message 755; the order of the fields in Marshal is the wire order.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 玩家id
      /// </summary>
      public ulong playerid;
      /// <summary>
      /// 类型：1 好友度 2 魅力值
      /// </summary>
      public short type;
      /// <summary>
      /// 数据
      /// </summary>
      public System.Collections.Generic.List<friendlyata> datas;
      /// <summary>
      /// 好友度
      /// </summary>
      public uint friendly;
      /// <summary>
      /// 魅力值
      /// </summary>
      public uint charm;

      public Data() {
        this.msgid = 755;
        this.playerid = 0;
        this.type = 0;
        // The default constructor starts with an empty list, which Unmarshal relies on because it
        // appends rather than replaces.
        this.datas = new System.Collections.Generic.List<friendlyata>();
        this.friendly = 0;
        this.charm = 0;
      }

      public Data(ulong playerid, short type, System.Collections.Generic.List<friendlyata> datas, uint friendly, uint charm) {
        this.msgid = 755;
        this.playerid = playerid;
        this.type = type;
        // Stores the caller's list reference itself, so later changes to that list show up when
        // this object is marshalled.
        this.datas = datas;
        this.friendly = friendly;
        this.charm = charm;
      }
      /// <summary>
      /// NonSerialized keeps this scratch stream out of .NET runtime serialization of the object;
      /// ToBytes reuses it on every call.
      /// </summary>
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Writes msgid, playerid, type, a ushort element count, each element, then friendly and
      /// charm; Unmarshal reads in exactly this order.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.playerid);
        os.Marshal(this.type);
        // The count is cast to ushort, so the list must hold at most 65,535 entries for the
        // written count to match the elements that follow.
        os.Marshal((ushort)this.datas.Count);
        foreach(friendlyata _v0_ in this.datas) {
          os.Marshal(_v0_);
        }
        os.Marshal(this.friendly);
        os.Marshal(this.charm);
        return os;
      }

      /// <summary>
      /// Reads back the layout Marshal writes; msgid is overwritten with whatever id is in the
      /// bytes and is not compared to 755.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.playerid = os.Unmarshal_ulong();
        this.type = os.Unmarshal_short();
        // The post-decrement loop runs exactly datassize times: a count of 3 reads three
        // friendlyata records, and a count of 0 reads none before moving on to friendly.
        int datassize = os.Unmarshal_ushort();
        while( datassize-- > 0 ) {
          friendlyata _v0_ = new friendlyata();
          _v0_.Unmarshal(os);
          // Appends to the existing list, so calling Unmarshal on a Data that already holds
          // entries adds to them.
          this.datas.Add(_v0_);
        }
        this.friendly = os.Unmarshal_uint();
        this.charm = os.Unmarshal_uint();
        return os;
      }

      /// <summary>
      /// Clear and Init reset the shared scratch stream before writing, so each call yields only
      /// this object's bytes; because the same instance is reused, concurrent calls on one Data
      /// would clash.
      /// </summary>
      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Joins the fields in wire order, each followed by a comma, with list elements in brackets;
      /// e.g. msgid 755, playerid 9, type 2, an empty list, friendly 0 and charm 40 give
      /// (755,9,2,[]0,40,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.playerid).Append(',');
        sb.Append(this.type).Append(',');
        sb.Append('[');
        foreach(friendlyata _v in this.datas) {
          sb.Append(_v).Append(',');
        }
        sb.Append(']');
        sb.Append(this.friendly).Append(',');
        sb.Append(this.charm).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 魅力值排行榜(s2c)
  /// </summary>
  public class charm_rank_s2c : IProtocol {
    public static readonly ushort MSGID = 757;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:charm_rank_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((charm_rank_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      charm_rank_s2c.Data data = new charm_rank_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Payload of message 757: the board type, one set of charmdata entries and the board's total
    /// player count.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 排行榜类型：1 好友度 2 魅力值
      /// </summary>
      public ushort ranktype;
      /// <summary>
      /// 排行数据
      /// </summary>
      public System.Collections.Generic.List<charmdata> rankdata;
      /// <summary>
      /// 排行榜总人数
      /// </summary>
      public uint ranknum;

      public Data() {
        this.msgid = 757;
        this.ranktype = 0;
        this.rankdata = new System.Collections.Generic.List<charmdata>();
        this.ranknum = 0;
      }

      public Data(ushort ranktype, System.Collections.Generic.List<charmdata> rankdata, uint ranknum) {
        this.msgid = 757;
        this.ranktype = ranktype;
        this.rankdata = rankdata;
        this.ranknum = ranknum;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      /// <summary>
      /// Wire order is msgid, ranktype, a ushort count, the entries, then ranknum; ranknum is
      /// written separately from the list, so it need not equal rankdata.Count.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.ranktype);
        // As with the other lists, the ushort cast means rankdata must stay at or below 65,535
        // entries.
        os.Marshal((ushort)this.rankdata.Count);
        foreach(charmdata _v0_ in this.rankdata) {
          os.Marshal(_v0_);
        }
        os.Marshal(this.ranknum);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        this.ranktype = os.Unmarshal_ushort();
        // Each entry is read by charmdata.Unmarshal in the order charmdata.Marshal wrote it; e.g.
        // a count of 2 reads two rankno/playerid/icon/name/charm records before ranknum.
        int rankdatasize = os.Unmarshal_ushort();
        while( rankdatasize-- > 0 ) {
          charmdata _v0_ = new charmdata();
          _v0_.Unmarshal(os);
          this.rankdata.Add(_v0_);
        }
        this.ranknum = os.Unmarshal_uint();
        return os;
      }

      public byte[] ToBytes() {
        _os_.Clear();
        _os_.Init(); 
        Marshal(_os_);
        return _os_.GetBytes();
      }

      /// <summary>
      /// Example: ranktype 2, no entries and ranknum 10 give (757,2,[]10,).
      /// </summary>
      public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append('(');
        sb.Append(this.msgid).Append(',');
        sb.Append(this.ranktype).Append(',');
        sb.Append('[');
        foreach(charmdata _v in this.rankdata) {
          sb.Append(_v).Append(',');
        }
        sb.Append(']');
        sb.Append(this.ranknum).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 魅力值三大榜(c2s)
  /// </summary>
  public class charm_third_rank_c2s : IProtocol {
    public static readonly ushort MSGID = 760;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:charm_third_rank_c2s no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((charm_third_rank_c2s.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      charm_third_rank_c2s.Data data = new charm_third_rank_c2s.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Request payload carrying only msgid and an auth block.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// Filled by the constructor from the network manager for id 760; Marshal writes it right
      /// after msgid.
      /// </summary>
      public http_auth auth;

      public Data() {
        this.msgid = 760;
        // This is the only constructor, so every request takes its auth from GetHttpAuth(760) when
        // it is built.
        this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(760);
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        os.Marshal(this.auth);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        // Decodes into the auth object the constructor assigned instead of creating one, so a Data
        // whose auth is null would throw a NullReferenceException here.
        this.auth.Unmarshal(os);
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
        sb.Append(this.auth).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 魅力值三大榜(s2c)
  /// </summary>
  public class charm_third_rank_s2c : IProtocol {
    public static readonly ushort MSGID = 761;
    public static ushort GetMsgId() { return MSGID; }
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p) { this.onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { this.onReciveEvent -= p; }

    private OctetsStream ummarshalOct = new OctetsStream();
    public void Process(System.Object data) {
      if ( onReciveEvent != null ) {
        onReciveEvent(data);
      } else {
        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:charm_third_rank_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data) {
      OctetsStream ol = new OctetsStream();
      ((charm_third_rank_s2c.Data)data).Marshal(ol);
      return ol.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream) {
      charm_third_rank_s2c.Data data = new charm_third_rank_s2c.Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct); 
      return data;
    }

    /// <summary>
    /// Reply payload of message 761: thirdrank entries plus a total count, with no board type
    /// field, unlike the 757 reply.
    /// </summary>
    public class Data : IMarshal {
      /// <summary>
      /// msg id
      /// </summary>
      public ushort msgid;
      /// <summary>
      /// 排行数据
      /// </summary>
      public System.Collections.Generic.List<thirdrank> rankdata;
      /// <summary>
      /// 排行榜总人数
      /// </summary>
      public uint ranknum;

      public Data() {
        this.msgid = 761;
        this.rankdata = new System.Collections.Generic.List<thirdrank>();
        this.ranknum = 0;
      }

      public Data(System.Collections.Generic.List<thirdrank> rankdata, uint ranknum) {
        this.msgid = 761;
        this.rankdata = rankdata;
        this.ranknum = ranknum;
      }
      [System.NonSerialized]
      private OctetsStream _os_ = new OctetsStream();

      public OctetsStream Marshal(OctetsStream os) {
        os.Marshal(this.msgid);
        // Same layout as the other lists, a ushort count followed by the elements, so the count
        // must fit in 65,535.
        os.Marshal((ushort)this.rankdata.Count);
        foreach(thirdrank _v0_ in this.rankdata) {
          os.Marshal(_v0_);
        }
        os.Marshal(this.ranknum);
        return os;
      }

      public OctetsStream Unmarshal(OctetsStream os) {
        this.msgid = os.Unmarshal_ushort();
        int rankdatasize = os.Unmarshal_ushort();
        // Reads exactly rankdatasize thirdrank records before ranknum; a count of 0 goes straight
        // to ranknum.
        while( rankdatasize-- > 0 ) {
          thirdrank _v0_ = new thirdrank();
          _v0_.Unmarshal(os);
          this.rankdata.Add(_v0_);
        }
        this.ranknum = os.Unmarshal_uint();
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
        sb.Append('[');
        foreach(thirdrank _v in this.rankdata) {
          sb.Append(_v).Append(',');
        }
        sb.Append(']');
        sb.Append(this.ranknum).Append(',');
        sb.Append(')');
        return sb.ToString();
      }
    }
  }

  /// <summary>
  /// 魅力值排名结构体
  /// </summary>
  public class charmdata : IMarshal {
    /// <summary>
    /// 排名
    /// </summary>
    public ushort rankno;
    /// <summary>
    /// 玩家id
    /// </summary>
    public ulong playerid;
    /// <summary>
    /// 玩家头像
    /// </summary>
    public ushort icon;
    /// <summary>
    /// 玩家名称
    /// </summary>
    public string name;
    /// <summary>
    /// 魅力值
    /// </summary>
    public uint charm;

    /// <summary>
    /// Default entry with zero numbers and a name that starts as an empty string rather than null.
    /// </summary>
    public charmdata() {
      this.rankno = 0;
      this.playerid = 0;
      this.icon = 0;
      this.name = string.Empty;
      this.charm = 0;
    }

    public charmdata(ushort rankno, ulong playerid, ushort icon, string name, uint charm) {
      this.rankno = rankno;
      this.playerid = playerid;
      this.icon = icon;
      this.name = name;
      this.charm = charm;
    }
    [System.NonSerialized]
    private OctetsStream _os_ = new OctetsStream();

    /// <summary>
    /// Record layout inside ranking lists: rankno, playerid, icon, name, charm; charm_rank_s2c
    /// writes and reads its entries through this method and Unmarshal in the same order.
    /// </summary>
    public OctetsStream Marshal(OctetsStream os) {
      os.Marshal(this.rankno);
      os.Marshal(this.playerid);
      os.Marshal(this.icon);
      os.Marshal(this.name);
      os.Marshal(this.charm);
      return os;
    }

    public OctetsStream Unmarshal(OctetsStream os) {
      this.rankno = os.Unmarshal_ushort();
      this.playerid = os.Unmarshal_ulong();
      this.icon = os.Unmarshal_ushort();
      this.name = os.Unmarshal_string();
      this.charm = os.Unmarshal_uint();
      return os;
    }

    public byte[] ToBytes() {
      _os_.Clear();
      _os_.Init(); 
      Marshal(_os_);
      return _os_.GetBytes();
    }

    /// <summary>
    /// Example: rankno 1, playerid 42, icon 5, name ab and charm 900 give (1,42,5,ab,900,);
    /// charm_rank_s2c's ToString embeds this text for each entry.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append('(');
      sb.Append(this.rankno).Append(',');
      sb.Append(this.playerid).Append(',');
      sb.Append(this.icon).Append(',');
      sb.Append(this.name).Append(',');
      sb.Append(this.charm).Append(',');
      sb.Append(')');
      return sb.ToString();
    }
  }
}
