/*
 * Team member record sent over the wire: role id, icon, nickname, sex and state. Marshal and
 * Unmarshal write and read the fields in one fixed order, which the other side must share. ToBytes
 * serialises into a stream kept on the object.
 */
using System;
using System.Text;

namespace msg_class
{
    public class zhdui_member : IMarshal
    {
        public ulong roleid;
        public ushort icon;
        public string nickname;
        public byte sex;
        public byte state;
        OctetsStream _os_ = new OctetsStream();

        public zhdui_member()
        {
            roleid = 0;
            icon = 0;
            nickname = string.Empty;
            sex = 0;
            state = 0;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            // The order here must match Unmarshal exactly; swapping two fields misreads every
            // field after them.
            os.Marshal(roleid);
            os.Marshal(icon);
            os.Marshal(nickname);
            os.Marshal(sex);
            os.Marshal(state);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            roleid = os.Unmarshal_ulong();
            icon = os.Unmarshal_ushort();
            nickname = os.Unmarshal_string();
            sex = os.Unmarshal_byte();
            state = os.Unmarshal_byte();
            return os;
        }

        public byte[] ToBytes()
        {
            // Clear and Init reset the reused stream, so bytes from an earlier call are not
            // carried into this one.
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }

        public override string ToString()
        {
            StringBuilder strBuild = new StringBuilder();
            // Output looks like (1,2,name,0,1,), with a comma after the last field as well.
            strBuild.Append('(');
            strBuild.Append(roleid).Append(',');
            strBuild.Append(icon).Append(',');
            strBuild.Append(nickname).Append(',');
            strBuild.Append(sex).Append(',');
            strBuild.Append(state).Append(',');
            strBuild.Append(')');
            return strBuild.ToString();
        }
    }
}
