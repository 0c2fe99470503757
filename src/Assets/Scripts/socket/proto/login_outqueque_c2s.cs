/*
 * Handles message 206, whose payload is the message id, an auth block and a queue id. Both Data
 * constructors fetch the auth block from NetworkManager for id 206, so every Data asks the network
 * manager first, including one built only to decode. Decoding copies bytes into the handler's
 * reused stream, fills a new Data and returns it. Process forwards decoded objects to registered
 * listeners or logs an error when there are none.
 */
using System;
using System.Text;
using LuaFramework;
namespace msg_class {
public class login_outqueque_c2s : IProtocol {
		public static readonly ushort MSGID = 206;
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
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:login_outqueque_c2s no handle ");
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
      public uint queueid;
      public Data()
      {
        msgid = 206;
        auth = NetworkManager.Instance().GetHttpAuth(msgid);
        queueid = 0;
      }
      public Data(uint queueid)
      {
        msgid = 206;
        auth = NetworkManager.Instance().GetHttpAuth(msgid);
        this.queueid = queueid;
      }
      /// <summary>
      /// Places the auth block between msgid and queueid. Unmarshal reads in the same order, so
      /// moving the auth block on one side would misread queueid.
      /// </summary>
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(auth);
        os.Marshal(queueid);
        return os;
      }
      /// <summary>
      /// Fills the existing auth object rather than creating one, so it relies on the constructor
      /// having assigned auth.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        auth.Unmarshal(os);
        queueid = os.Unmarshal_uint();
        return os;
      }
      private OctetsStream _os_ = new OctetsStream();
      /// <summary>
      /// Encodes into this instance's reused stream, which is cleared and reinitialised on every
      /// call. Calls on one instance must not overlap because they share that buffer.
      /// </summary>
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
        __stringbuilder__.Append(auth).Append(',');
        __stringbuilder__.Append(queueid).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
