/*
 * Pairs a mail id and an sbyte flag with a list of reward items, encoded as a ushort count
 * followed by each itemdata. Unmarshal reads the count and decodes that many items into the
 * rewards list. Both methods return the stream they were given.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace msg_class {
public class mailflag : IMarshal {
      public ulong mailid;
      public sbyte flag;
      public List<itemdata> rewards;
      public mailflag()
      {
        mailid = 0;
        flag = 0;
        rewards = new List<itemdata>();
      }
      public mailflag(ulong mailid, sbyte flag, List<itemdata> rewards)
      {
        this.mailid = mailid;
        this.flag = flag;
        this.rewards = rewards;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(mailid);
        os.Marshal(flag);
        // The list must hold at most 65535 rewards, because the count is narrowed to ushort. For
        // example, two rewards write 2 and then both records.
        os.Marshal((ushort)rewards.Count);
        foreach(itemdata e in rewards)
        {
          os.Marshal(e);
        }
        return os;
      }
      public OctetsStream Unmarshal(OctetsStream os)
      {
        mailid = os.Unmarshal_ulong();
        flag = os.Unmarshal_sbyte();
        // Adds to rewards rather than replacing it, so decode into a new mailflag or old entries
        // will remain. A count of zero leaves the list untouched.
        for (int ___rewards_size__ = os.Unmarshal_ushort(); ___rewards_size__ > 0 ; ___rewards_size__--)
        {
          itemdata __rewards__ = new itemdata();
          __rewards__.Unmarshal(os);
          rewards.Add(__rewards__);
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
        __stringbuilder__.Append(mailid).Append(',');
        __stringbuilder__.Append(flag).Append(',');
        __stringbuilder__.Append('[');
        foreach(itemdata i in rewards)
        {
          __stringbuilder__.Append(i).Append(',');
        }
        __stringbuilder__.Append(']');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
}
}
