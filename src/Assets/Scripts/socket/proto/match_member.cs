/*
 * Carries one match participant's icon, two name strings, game state, leader flag and role id, and
 * converts them to and from an OctetsStream in that order. ToBytes reuses an instance stream that
 * is cleared before each encode. ToString prints the six fields with a trailing comma.
 */
using System;
using System.Text;
namespace msg_class {
public class match_member : IMarshal {
      public ushort icon;
      public String nickname;
      public String gamename;
      public ushort gamestate;
      public ushort isleader;
      public ulong roleid;
      /// <summary>
      /// Starts the strings as empty rather than null. Unmarshal later replaces every field.
      /// </summary>
      public match_member()
      {
        icon = 0;
        nickname = string.Empty;
        gamename = string.Empty;
        gamestate = 0;
        isleader = 0;
        roleid = 0;
      }
      public match_member(ushort icon, String nickname, String gamename, ushort gamestate, ushort isleader, ulong roleid)
      {
        this.icon = icon;
        this.nickname = nickname;
        this.gamename = gamename;
        this.gamestate = gamestate;
        this.isleader = isleader;
        this.roleid = roleid;
      }
      public OctetsStream Marshal(OctetsStream os)
      {
        os.Marshal(icon);
        os.Marshal(nickname);
        os.Marshal(gamename);
        os.Marshal(gamestate);
        os.Marshal(isleader);
        os.Marshal(roleid);
        return os;
      }
      /// <summary>
      /// Reads the fields in the order Marshal writes them, with the ulong roleid last.
      /// </summary>
      public OctetsStream Unmarshal(OctetsStream os)
      {
        icon = os.Unmarshal_ushort();
        nickname = os.Unmarshal_string();
        gamename = os.Unmarshal_string();
        gamestate = os.Unmarshal_ushort();
        isleader = os.Unmarshal_ushort();
        roleid = os.Unmarshal_ulong();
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
      /// Icon 3, names a and b, state 1, leader 0 and role 9 give (3,a,b,1,0,9,).
      /// </summary>
      public override string ToString()
      {
        System.Text.StringBuilder __stringbuilder__ = new System.Text.StringBuilder();
        __stringbuilder__.Append('(');
        __stringbuilder__.Append(icon).Append(',');
        __stringbuilder__.Append(nickname).Append(',');
        __stringbuilder__.Append(gamename).Append(',');
        __stringbuilder__.Append(gamestate).Append(',');
        __stringbuilder__.Append(isleader).Append(',');
        __stringbuilder__.Append(roleid).Append(',');
        __stringbuilder__.Append(')');
        return __stringbuilder__.ToString();
      }
}
}
