/*
 * Handles message 715, which carries a data id string, a like flag and a result code. Incoming
 * bytes are copied into the handler's reused stream and decoded into a new Data, which Process
 * forwards to registered listeners. Marshal goes the other way, encoding a Data into a new stream.
 * Data writes its fields in the order msgid, dataid, islike, result and reads them back in that
 * same order.
 */
using System;
using System.Text;
using LuaFramework;
namespace msg_class {
public class like_message_s2c : IProtocol {
		public static readonly ushort MSGID = 715;
   private OctetsStream ummarshalOct = new OctetsStream();
   private event ProtocolDelegate onReciveEvent;
    public static ushort GetMsgId()
    {
      return MSGID;
    }

    public void AddReciveListener(ProtocolDelegate p)
    {
      onReciveEvent += p;
    }
    public void RemoveReciveListener(ProtocolDelegate p)
    {
	  onReciveEvent -= p;
    }
    public void Process(System.Object data)
    {
      if (null != onReciveEvent)
      {
       onReciveEvent(data);
      }else
      {
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:like_message_s2c no handle ");
      }
    }
    /// <summary>
    /// Casts its argument to this class's Data, so passing any other type throws
    /// InvalidCastException.
    /// </summary>
    public byte[] Marshal(System.Object data)
    {
      OctetsStream os = new OctetsStream();
      ((Data)data).Marshal(os);
      return os.GetBytes();
    }
    public System.Object Unmarshal(byte[] stream)
    {
      Data data = new Data();
      ummarshalOct.Replace(stream);
      ummarshalOct.Init();
      data.Unmarshal(ummarshalOct);
      return data;
    }
    public class Data : IMarshal
    {
      public ushort msgid;
      public String dataid;
      public ushort islike;
      public ushort result;
      public Data()
      {
        msgid = 715;
        dataid = string.Empty;
        islike = 0;
      result = 0;
      }
      /// <summary>
      /// Sets msgid to 715 whatever the arguments, so a Data built here always encodes as this
      /// message.
      /// </summary>
      public Data(String dataid, ushort islike, ushort result)
      {
        msgid = 715;
        this.dataid = dataid;
        this.islike = islike;
      this.result = result;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(dataid);
        os.Marshal(islike);
        os.Marshal(result);
        return os;
      }
      /// <summary>
      /// Overwrites msgid with the value read from the stream, so a decoded Data reports whatever
      /// id the sender wrote.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        dataid = os.Unmarshal_string();
        islike = os.Unmarshal_ushort();
        result = os.Unmarshal_ushort();
        return os;
      }
      private OctetsStream _os_ = new OctetsStream();
      public byte[] ToBytes()
      {
        _os_.Clear();
        _os_.Init();
        Marshal(_os_);
        return _os_.GetBytes();
      }

      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(msgid).Append(',');
        __stringbuilder__.Append(dataid).Append(',');
        __stringbuilder__.Append(islike).Append(',');
      __stringbuilder__.Append(result).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
