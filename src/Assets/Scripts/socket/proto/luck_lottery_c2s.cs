/*
 * Handles message 881, whose payload is just the message id followed by an auth block. The auth
 * block is fetched from NetworkManager when Data is constructed. Sending casts the object to Data
 * and encodes it into a new stream. Receiving decodes into a new Data through the handler's reused
 * stream and hands it to registered listeners, logging an error if there are none.
 */
using System;
using System.Text;
using LuaFramework;
namespace msg_class {
public class luck_lottery_c2s : IProtocol {
		public static readonly ushort MSGID = 881;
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
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:luck_lottery_c2s no handle ");
      }
    }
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
      public http_auth auth;
      /// <summary>
      /// Looks up the auth block for 881 at construction, so building a Data for decoding also
      /// queries NetworkManager.
      /// </summary>
      public Data()
      {
        msgid = 881;
        auth = NetworkManager.Instance().GetHttpAuth(msgid);
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(auth);
        return os;
      }
      /// <summary>
      /// Reads msgid, then lets the existing auth object decode itself from the rest of the stream.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        auth.Unmarshal(os);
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

      /// <summary>
      /// Appends auth using that type's own ToString, so the middle entry's format depends on it.
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(msgid).Append(',');
        __stringbuilder__.Append(auth).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
