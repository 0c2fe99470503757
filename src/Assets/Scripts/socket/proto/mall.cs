/*
 * Describes one shop entry with eight numeric fields: short ids and type codes, an int item id and
 * price, and uint start and end times. Marshal and Unmarshal walk the fields in identical order
 * and choose each read method by field type. Changing one field's type or position therefore means
 * changing both methods together. ToBytes reuses a per-instance stream, and ToString joins the
 * fields with commas.
 */
using System.Text;
namespace msg_class {
public class mall : IMarshal {
      public short mallid;
      public short malltype;
      public int itemid;
      public short lable;
      public uint timestart;
      public uint timeend;
      public short moneytype;
      public int money;
      public mall()
      {
        mallid = 0;
        malltype = 0;
        itemid = 0;
        lable = 0;
        timestart = 0;
        timeend = 0;
        moneytype = 0;
        money = 0;
      }
      public mall(short mallid, short malltype, int itemid, short lable, uint timestart, uint timeend, short moneytype, int money)
      {
        this.mallid = mallid;
        this.malltype = malltype;
        this.itemid = itemid;
        this.lable = lable;
        this.timestart = timestart;
        this.timeend = timeend;
        this.moneytype = moneytype;
        this.money = money;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(mallid);
        os.Marshal(malltype);
        os.Marshal(itemid);
        os.Marshal(lable);
        os.Marshal(timestart);
        os.Marshal(timeend);
        os.Marshal(moneytype);
        os.Marshal(money);
        return os;
      }
      /// <summary>
      /// Each Unmarshal_* call must match the type used when the field was marshalled. Reading
      /// timestart as a short, for example, would shift every later field.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        mallid = os.Unmarshal_short();
        malltype = os.Unmarshal_short();
        itemid = os.Unmarshal_int();
        lable = os.Unmarshal_short();
        timestart = os.Unmarshal_uint();
        timeend = os.Unmarshal_uint();
        moneytype = os.Unmarshal_short();
        money = os.Unmarshal_int();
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
      /// A default instance prints as (0,0,0,0,0,0,0,0,).
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(mallid).Append(',');
        __stringbuilder__.Append(malltype).Append(',');
        __stringbuilder__.Append(itemid).Append(',');
        __stringbuilder__.Append(lable).Append(',');
        __stringbuilder__.Append(timestart).Append(',');
        __stringbuilder__.Append(timeend).Append(',');
        __stringbuilder__.Append(moneytype).Append(',');
        __stringbuilder__.Append(money).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
}
}
