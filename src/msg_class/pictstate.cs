/*
 * Defines a value that pairs a string name with a 16-bit state and can be serialized through
 * OctetsStream. It carries no message id, so it is written as part of a larger payload rather than
 * sent on its own.
 */
using System.Text;

namespace msg_class
{
    public class pictstate : IMarshal
    {
        public string name;
        public ushort state;
        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// Starts with an empty name rather than null, so Marshal has a string to write.
        /// </summary>
        public pictstate()
        {
            name = string.Empty;
            state = 0;
        }

        public pictstate(string name, ushort state)
        {
            this.name = name;
            this.state = state;
        }

        /// <summary>
        /// Writes the name and then the state; Unmarshal must read them in the same order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.name);
            os.Marshal(this.state);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.name = os.Unmarshal_string();
            this.state = os.Unmarshal_ushort();
            return os;
        }
        public byte[] ToBytes()
        {
            // The per-object stream is reset before each encoding.
            this._os_.Clear();
            this._os_.Init();
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }
        public override string ToString()
        {
            // For example, name a and state 1 print as (a,1,).
            StringBuilder ret = new StringBuilder();
            ret.Append('(');
            ret.Append(this.name).Append(',');
            ret.Append(this.state).Append(',');
            ret.Append(')');
            return ret.ToString();
        }
    }
}
