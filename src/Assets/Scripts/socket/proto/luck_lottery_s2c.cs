/*
 * Handles message 882, which returns a lottery data block and a reward item. Decoding copies the
 * bytes into the handler's reused stream and fills a new Data. That Data's constructor has already
 * created empty protolucklottery and itemdata objects, which Unmarshal fills in place. Process
 * then forwards the Data to registered listeners, or logs an error when there are none.
 */
using System;
using System.Text;
using LuaFramework;
namespace msg_class {
public class luck_lottery_s2c : IProtocol {
		public static readonly ushort MSGID = 882;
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
		UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:luck_lottery_s2c no handle ");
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
      public protolucklottery pdatas;
      public itemdata rewarditem;
      public Data()
      {
        msgid = 882;
        pdatas = new protolucklottery();
        rewarditem = new itemdata();
      }
      /// <summary>
      /// Stores the given objects by reference, so Marshal encodes them as they are at send time.
      /// </summary>
      public Data(protolucklottery pdatas, itemdata rewarditem)
      {
        msgid = 882;
        this.pdatas = pdatas;
        this.rewarditem = rewarditem;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(msgid);
        os.Marshal(pdatas);
        os.Marshal(rewarditem);
        return os;
      }
      /// <summary>
      /// Decodes into the nested objects this Data already holds, so both must have been assigned
      /// first. pdatas is read before rewarditem to match Marshal.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        msgid = os.Unmarshal_ushort();
        pdatas.Unmarshal(os);
        rewarditem.Unmarshal(os);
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
      /// Nested objects are appended through their own ToString, giving (882,pdatas,rewarditem,)
      /// with each name replaced by that text.
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(msgid).Append(',');
        __stringbuilder__.Append(pdatas).Append(',');
        __stringbuilder__.Append(rewarditem).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
    }
}
}
