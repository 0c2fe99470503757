/*
 * Holds one ranking entry made of rank number, role id, icon, role name and a beautiful value. It
 * writes and reads those five fields to an OctetsStream in that fixed order. Unlike the message
 * classes, it carries no message id.
 */
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
public class face_beautiful : IMarshal
{
public ushort rankno;
public ulong roleid;
public ushort icon;
public string rolename;
public uint beautiful;

private OctetsStream _os_ = new OctetsStream();

public face_beautiful() 
{
rankno = 0;
roleid = 0;
icon = 0;
rolename = string.Empty;
beautiful = 0;
}

public face_beautiful(ushort rankno, ulong roleid, ushort icon, string rolename, uint beautiful) 
{
	this.rankno = rankno;
	this.roleid = roleid;
	this.icon = icon;
	this.rolename = rolename;
	this.beautiful = beautiful;
}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(rankno);
	os.Marshal(roleid);
	os.Marshal(icon);
	os.Marshal(rolename);
	os.Marshal(beautiful);
	return os;
}

public OctetsStream Unmarshal(OctetsStream os)
{
	rankno = os.Unmarshal_ushort();
	roleid = os.Unmarshal_ulong();
	icon = os.Unmarshal_ushort();
	rolename = os.Unmarshal_string();
	beautiful = os.Unmarshal_uint();
	return os;
}

/// <summary>
/// Resets its own cached stream before marshalling, so repeated calls return only the current field
/// values.
/// </summary>
public byte[] ToBytes() 
{
	_os_.Clear();
	_os_.Init();
	Marshal(_os_);
	return _os_.GetBytes();
}

public override string ToString()
{
	StringBuilder __sb__ = new StringBuilder();
	__sb__.Append('(');
	__sb__.Append(rankno).Append(',');
	__sb__.Append(roleid).Append(',');
	__sb__.Append(icon).Append(',');
	__sb__.Append(rolename).Append(',');
	__sb__.Append(beautiful).Append(',');
	__sb__.Append(')');
	return __sb__.ToString();
}
}

}
