/*
 * Holds a mail id with a one-byte operation type, and converts it to and from an OctetsStream by
 * writing and reading the ulong id before the byte.
 */
using System.Text;
namespace msg_class {
public class mailopdata : IMarshal {
      public ulong mailid;
      public byte optype;
      public mailopdata()
      {
        mailid = 0;
        optype = 0;
      }
      public mailopdata(ulong mailid, byte optype)
      {
        this.mailid = mailid;
        this.optype = optype;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(mailid);
        os.Marshal(optype);
        return os;
      }
      public OctetsStream Unmarshal(OctetsStream os)
      {
        mailid = os.Unmarshal_ulong();
        optype = os.Unmarshal_byte();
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
      /// With mailid 5 and optype 1, this gives (5,1,).
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(mailid).Append(',');
        __stringbuilder__.Append(optype).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
}
}
