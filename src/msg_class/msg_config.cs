/*
 * Defines config, a small IMarshal record holding a ushort key and a ushort value, which are
 * written and read in that order.
 */
namespace msg_class {
  /// <summary>
  /// 字段配置
  /// </summary>
  public class config : IMarshal {
    /// <summary>
    /// key
    /// </summary>
    public ushort key;
    /// <summary>
    /// value
    /// </summary>
    public ushort value;

    public config() {
      this.key = 0;
      this.value = 0;
    }

    public config(ushort key, ushort value) {
      this.key = key;
      this.value = value;
    }
    [System.NonSerialized]
    private OctetsStream _os_ = new OctetsStream();

    public OctetsStream Marshal(OctetsStream os) {
      os.Marshal(this.key);
      os.Marshal(this.value);
      return os;
    }

    public OctetsStream Unmarshal(OctetsStream os) {
      this.key = os.Unmarshal_ushort();
      this.value = os.Unmarshal_ushort();
      return os;
    }

    /// <summary>
    /// Reuses the scratch stream after Clear and Init, so the result holds only this pair's bytes.
    /// </summary>
    public byte[] ToBytes() {
      _os_.Clear();
      _os_.Init(); 
      Marshal(_os_);
      return _os_.GetBytes();
    }

    /// <summary>
    /// Example: key 3 and value 7 give (3,7,).
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append('(');
      sb.Append(this.key).Append(',');
      sb.Append(this.value).Append(',');
      sb.Append(')');
      return sb.ToString();
    }
  }
}
