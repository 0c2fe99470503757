/*
 * Defines four record types that marshal themselves the same way the message Data classes do: each
 * writes its fields to an OctetsStream in declared order and reads them back in that order.
 * zhdui_honor entries appear in the honors list of message 920, and zhdui_hfrist_rank nests a
 * counted list of zhdui_hfrist_mem. Each type keeps a private stream that ToBytes clears and
 * reuses, and ToString prints the fields in wire order.
 */
namespace msg_class {
using System;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Wire order follows the field declarations: name first and channel last, with seven ushort values
/// and the 64-bit roleid between them, roleid coming before star.
/// </summary>
public class zhanduirole: IMarshal {

	public String name;
	public ushort icon;
	public ushort grade;
	public ushort identity;
	public ushort contribution;
	public ushort state;
	public ushort friendstate;
	public ulong roleid;
	public ushort star;
	public String channel;

	public zhanduirole() {
		name = string.Empty;
		icon = 0;
		grade = 0;
		identity = 0;
		contribution = 0;
		state = 0;
		friendstate = 0;
		roleid = 0;
		star = 0;
		channel = string.Empty;
	}

	public zhanduirole(String name, ushort icon, ushort grade, ushort identity, ushort contribution, ushort state, ushort friendstate, ulong roleid, ushort star, String channel) {
		this.name = name;
		this.icon = icon;
		this.grade = grade;
		this.identity = identity;
		this.contribution = contribution;
		this.state = state;
		this.friendstate = friendstate;
		this.roleid = roleid;
		this.star = star;
		this.channel = channel;
	}

	/// <summary>
	/// Private stream used only by ToBytes, which clears and re-inits it before each write.
	/// </summary>
	private OctetsStream _os_ = new OctetsStream();

	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(name);
		os.Marshal(icon);
		os.Marshal(grade);
		os.Marshal(identity);
		os.Marshal(contribution);
		os.Marshal(state);
		os.Marshal(friendstate);
		os.Marshal(roleid);
		os.Marshal(star);
		os.Marshal(channel);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) {
		this.name = os.Unmarshal_string();
		this.icon = os.Unmarshal_ushort();
		this.grade = os.Unmarshal_ushort();
		this.identity = os.Unmarshal_ushort();
		this.contribution = os.Unmarshal_ushort();
		this.state = os.Unmarshal_ushort();
		this.friendstate = os.Unmarshal_ushort();
		// roleid sits between friendstate and star, so the ulong read must stay in this position
		// to match Marshal.
		this.roleid = os.Unmarshal_ulong();
		this.star = os.Unmarshal_ushort();
		this.channel = os.Unmarshal_string();
		return os;
	}

	public byte[] ToBytes() {
		_os_.Clear();
		_os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override String ToString() {
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(this.name).Append(",");
		strBuilder.Append(this.icon).Append(",");
		strBuilder.Append(this.grade).Append(",");
		strBuilder.Append(this.identity).Append(",");
		strBuilder.Append(this.contribution).Append(",");
		strBuilder.Append(this.state).Append(",");
		strBuilder.Append(this.friendstate).Append(",");
		strBuilder.Append(this.roleid).Append(",");
		strBuilder.Append(this.star).Append(",");
		strBuilder.Append(this.channel).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

/// <summary>
/// Member entry of zhdui_hfrist_rank, encoded as icon, name, roleid.
/// </summary>
public class zhdui_hfrist_mem: IMarshal {

	public ushort icon;
	public String name;
	public ulong roleid;

	public zhdui_hfrist_mem() {
		icon = 0;
		name = string.Empty;
		roleid = 0;
	}

	public zhdui_hfrist_mem(ushort icon, String name, ulong roleid) {
		this.icon = icon;
		this.name = name;
		this.roleid = roleid;
	}

	private OctetsStream _os_ = new OctetsStream();

	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(icon);
		os.Marshal(name);
		os.Marshal(roleid);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) {
		this.icon = os.Unmarshal_ushort();
		this.name = os.Unmarshal_string();
		this.roleid = os.Unmarshal_ulong();
		return os;
	}

	public byte[] ToBytes() {
		_os_.Clear();
		_os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override String ToString() {
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(this.icon).Append(",");
		strBuilder.Append(this.name).Append(",");
		strBuilder.Append(this.roleid).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

/// <summary>
/// Ranking entry with a nested member list: the list's count and entries sit between name and
/// ranktime on the wire.
/// </summary>
public class zhdui_hfrist_rank: IMarshal {

	public ushort rankno;
	public ulong zhanduiid;
	public ushort icon;
	public String name;
	public List<zhdui_hfrist_mem> rolenames;
	public uint ranktime;

	public zhdui_hfrist_rank() {
		rankno = 0;
		zhanduiid = 0;
		icon = 0;
		name = string.Empty;
		rolenames = new List<zhdui_hfrist_mem>();
		ranktime = 0;
	}

	public zhdui_hfrist_rank(ushort rankno, ulong zhanduiid, ushort icon, String name, List<zhdui_hfrist_mem> rolenames, uint ranktime) {
		this.rankno = rankno;
		this.zhanduiid = zhanduiid;
		this.icon = icon;
		this.name = name;
		// The list is kept by reference, so later changes the caller makes to it show up in what
		// this object marshals.
		this.rolenames = rolenames;
		this.ranktime = ranktime;
	}

	private OctetsStream _os_ = new OctetsStream();

	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(rankno);
		os.Marshal(zhanduiid);
		os.Marshal(icon);
		os.Marshal(name);
		// The count is cast to ushort, so rolenames must hold at most 65535 entries for the stream
		// to decode as written.
		os.Marshal((ushort)rolenames.Count);
		foreach (zhdui_hfrist_mem _v_ in rolenames) {
			os.Marshal(_v_);
		}
		os.Marshal(ranktime);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) {
		this.rankno = os.Unmarshal_ushort();
		this.zhanduiid = os.Unmarshal_ulong();
		this.icon = os.Unmarshal_ushort();
		this.name = os.Unmarshal_string();
		// Reads the count once, then decodes that many members; with a count of 2 it reads two
		// members and then ranktime.
		for (int _v_ = os.Unmarshal_ushort(); _v_ > 0; --_v_ ) {
			zhdui_hfrist_mem v;
			v = new zhdui_hfrist_mem(); v.Unmarshal(os);
			// Members are appended to rolenames, so any entries already there are kept ahead of
			// the decoded ones.
			rolenames.Add(v);
		}
		this.ranktime = os.Unmarshal_uint();
		return os;
	}

	public byte[] ToBytes() {
		_os_.Clear();
		_os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override String ToString() {
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(this.rankno).Append(",");
		strBuilder.Append(this.zhanduiid).Append(",");
		strBuilder.Append(this.icon).Append(",");
		strBuilder.Append(this.name).Append(",");
		strBuilder.Append("[");
		foreach (zhdui_hfrist_mem _v_ in rolenames) {
			strBuilder.Append(_v_).Append(",");
		}
		// No comma follows the closing bracket, so for rankno 1, id 9, icon 3, name N, member M1
		// and ranktime 60 the text is (1,9,3,N,[M1,]60,).
		strBuilder.Append("]");
		strBuilder.Append(this.ranktime).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

/// <summary>
/// Honor entry listed in message 920, encoded as a 16-bit rankno followed by the 32-bit score and
/// starttime.
/// </summary>
public class zhdui_honor: IMarshal {

	public ushort rankno;
	public uint score;
	public uint starttime;

	public zhdui_honor() {
		rankno = 0;
		score = 0;
		starttime = 0;
	}

	public zhdui_honor(ushort rankno, uint score, uint starttime) {
		this.rankno = rankno;
		this.score = score;
		this.starttime = starttime;
	}

	private OctetsStream _os_ = new OctetsStream();

	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(rankno);
		os.Marshal(score);
		os.Marshal(starttime);
		return os;
	}

	/// <summary>
	/// Reads rankno, score and starttime in the order Marshal writes them; any reordering must be
	/// made in both methods.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os) {
		this.rankno = os.Unmarshal_ushort();
		this.score = os.Unmarshal_uint();
		this.starttime = os.Unmarshal_uint();
		return os;
	}

	public byte[] ToBytes() {
		_os_.Clear();
		_os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override String ToString() {
		StringBuilder strBuilder = new StringBuilder();
		strBuilder.Append("(");
		strBuilder.Append(this.rankno).Append(",");
		strBuilder.Append(this.score).Append(",");
		strBuilder.Append(this.starttime).Append(",");
		strBuilder.Append(")");
		return strBuilder.ToString();
	}
}

}
