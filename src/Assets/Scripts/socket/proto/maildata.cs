/*
 * Represents one mail entry as a serialisable record: an id, a type, a flag, three strings, a list
 * of item records and two int time values. Marshal writes the list as a ushort count followed by
 * each item. Unmarshal reads that count and decodes the same number of itemdata entries before the
 * two trailing ints. ToBytes encodes through a per-instance stream, and ToString gives a bracketed
 * text form.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace msg_class {
public class maildata : IMarshal {
      public ulong mailid;
      public sbyte type;
      public sbyte flag;
      public String title;
      public String sendor;
      public String content;
      public List<itemdata> itemlist;
      public int createtime;
      public int lefttime;
      public maildata()
      {
        mailid = 0;
        type = 0;
        flag = 0;
        title = string.Empty;
        sendor = string.Empty;
        content = string.Empty;
        itemlist = new List<itemdata>();
        createtime = 0;
        lefttime = 0;
      }
      /// <summary>
      /// Keeps the caller's list reference, so later changes to that list show up in Marshal.
      /// </summary>
      public maildata(ulong mailid, sbyte type, sbyte flag, String title, String sendor, String content, List<itemdata> itemlist, int createtime, int lefttime)
      {
        this.mailid = mailid;
        this.type = type;
        this.flag = flag;
        this.title = title;
        this.sendor = sendor;
        this.content = content;
        this.itemlist = itemlist;
        this.createtime = createtime;
        this.lefttime = lefttime;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(mailid);
        os.Marshal(type);
        os.Marshal(flag);
        os.Marshal(title);
        os.Marshal(sendor);
        os.Marshal(content);
        // The count is cast to ushort, so the list must hold at most 65535 items for the prefix to
        // match the items that follow. For example, three items write 3 and then the three
        // records.
        os.Marshal((ushort)itemlist.Count);
        foreach(itemdata e in itemlist)
        {
          os.Marshal(e);
        }
        os.Marshal(createtime);
        os.Marshal(lefttime);
        return os;
      }
      public OctetsStream Unmarshal(OctetsStream os)
      {
        mailid = os.Unmarshal_ulong();
        type = os.Unmarshal_sbyte();
        flag = os.Unmarshal_sbyte();
        title = os.Unmarshal_string();
        sendor = os.Unmarshal_string();
        content = os.Unmarshal_string();
        // Appends decoded items to the existing list without clearing it, so decode into a freshly
        // constructed maildata, or earlier items will remain. A count of zero skips the loop.
        for (int ___itemlist_size__ = os.Unmarshal_ushort(); ___itemlist_size__ > 0 ; ___itemlist_size__--)
        {
          itemdata __itemlist__ = new itemdata();
          __itemlist__.Unmarshal(os);
          itemlist.Add(__itemlist__);
        }
        createtime = os.Unmarshal_int();
        lefttime = os.Unmarshal_int();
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
        __stringbuilder__.Append(type).Append(',');
        __stringbuilder__.Append(flag).Append(',');
        __stringbuilder__.Append(title).Append(',');
        __stringbuilder__.Append(sendor).Append(',');
        __stringbuilder__.Append(content).Append(',');
        // The item list is printed in brackets with no comma after the closing bracket. For
        // example, mailid 5, type 1, flag 0, strings t, s and c, no items, createtime 100 and
        // lefttime 0 print as (5,1,0,t,s,c,[]100,0,).
        __stringbuilder__.Append('[');
        foreach(itemdata i in itemlist)
        {
          __stringbuilder__.Append(i).Append(',');
        }
        __stringbuilder__.Append(']');
        __stringbuilder__.Append(createtime).Append(',');
        __stringbuilder__.Append(lefttime).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
}
}
