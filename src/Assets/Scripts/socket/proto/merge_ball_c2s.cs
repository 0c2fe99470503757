/*
 * Handles message 2323, which sends a ball id together with the ids of the balls it absorbs. Data
 * writes msgid and ballid, then the id list as a ushort count followed by each ushort id, and
 * Unmarshal mirrors that layout. The handler encodes outgoing Data into a new stream. It decodes
 * incoming bytes into a new Data through its reused stream, and Process forwards decoded objects
 * to registered listeners.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;
namespace msg_class {
public class merge_ball_c2s : IProtocol {
		public static readonly ushort MSGID = 2323;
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
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:merge_ball_c2s no handle ");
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
      public ushort ballid;
      public List<ushort> eatballids;
      public Data()
      {
        msgid = 2323;
        ballid = 0;
        eatballids = new List<ushort>();
      }
      /// <summary>
      /// Keeps a reference to the caller's list rather than copying it.
      /// </summary>
      public Data(ushort ballid, List<ushort> eatballids)
      {
        msgid = 2323;
        this.ballid = ballid;
        this.eatballids = eatballids;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(ballid);
        // The list may hold at most 65535 ids. For example, ballid 4 with eatballids 7 and 9
        // writes 2323, 4, 2, 7, 9 in that order.
        os.Marshal((ushort)eatballids.Count);
        foreach(ushort e in eatballids)
        {
          os.Marshal(e);
        }
        return os;
      }
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        ballid = os.Unmarshal_ushort();
        // Reads the count first, then that many ushort ids, appending them to the list. The
        // protocol's Unmarshal supplies a new Data, so the list starts empty there.
        for (int ___eatballids_size__ = os.Unmarshal_ushort(); ___eatballids_size__ > 0 ; ___eatballids_size__--)
        {
          ushort __eatballids__ = os.Unmarshal_ushort();
          eatballids.Add(__eatballids__);
        }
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
        __stringbuilder__.Append(ballid).Append(',');
        // Ballid 4 with ids 7 and 9 prints as (2323,4,[7,9,]).
        __stringbuilder__.Append('[');
        foreach(ushort i in eatballids)
        {
          __stringbuilder__.Append(i).Append(',');
        }
        __stringbuilder__.Append(']');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
