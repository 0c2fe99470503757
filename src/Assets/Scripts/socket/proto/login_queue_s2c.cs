/*
 * Handles message 205, which reports a queue id and a queue count. Decoding loads the bytes into
 * the handler's reused stream and reads msgid, queueid and queuenum into a new Data, which Process
 * passes to registered listeners. Data here carries no auth block, so its constructors touch no
 * network state.
 */
using System;
using System.Text;
using LuaFramework;
namespace msg_class {
public class login_queue_s2c : IProtocol {
		public static readonly ushort MSGID = 205;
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
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:login_queue_s2c no handle ");
      }
    }
    public byte[] Marshal(System.Object data)
    {
      OctetsStream os = new OctetsStream();
      ((Data)data).Marshal(os);
      return os.GetBytes();
    }
    /// <summary>
    /// The handler's stream is shared across calls, so each decode replaces its contents with the
    /// new bytes before reading.
    /// </summary>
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
      public uint queueid;
      /// <summary>
      /// This field is signed while queueid is unsigned, and it is read with Unmarshal_int. Both
      /// sides must keep the two queue fields at these distinct types.
      /// </summary>
      public int queuenum;
      public Data()
      {
        msgid = 205;
        queueid = 0;
        queuenum = 0;
      }
      public Data(uint queueid, int queuenum)
      {
        msgid = 205;
        this.queueid = queueid;
        this.queuenum = queuenum;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(queueid);
        os.Marshal(queuenum);
        return os;
      }
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        queueid = os.Unmarshal_uint();
        queuenum = os.Unmarshal_int();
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
      /// For example, queueid 7 and queuenum 3 print as (205,7,3,).
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(msgid).Append(',');
        __stringbuilder__.Append(queueid).Append(',');
        __stringbuilder__.Append(queuenum).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
