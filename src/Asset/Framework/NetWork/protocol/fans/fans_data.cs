/*
 * Holds the eleven fields of one fans_data record and serializes them to and from an OctetsStream
 * in declaration order. fans_list_s2c reads a counted sequence of these records, calling Unmarshal
 * on each new instance in turn. Any change to field order or types here therefore changes that
 * message's layout too.
 */
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
public class fans_data : IMarshal
{
public ulong roleid;
public ushort icon;
public byte sex;
public string name;
public ushort grade;
public uint attentionnum;
public uint fansnum;
public uint distance;
public uint star;
public ushort isboth;
public string channel;

private OctetsStream _os_ = new OctetsStream();

/// <summary>
/// Strings start empty rather than null, so a default record has no null fields.
/// </summary>
public fans_data() 
{
roleid = 0;
icon = 0;
sex = 0;
name = string.Empty;
grade = 0;
attentionnum = 0;
fansnum = 0;
distance = 0;
star = 0;
isboth = 0;
channel = string.Empty;
}

public fans_data(ulong roleid, ushort icon, byte sex, string name, ushort grade, uint attentionnum, uint fansnum, uint distance, uint star, ushort isboth, string channel) 
{
	this.roleid = roleid;
	this.icon = icon;
	this.sex = sex;
	this.name = name;
	this.grade = grade;
	this.attentionnum = attentionnum;
	this.fansnum = fansnum;
	this.distance = distance;
	this.star = star;
	this.isboth = isboth;
	this.channel = channel;
}

public OctetsStream Marshal(OctetsStream os)
{
	os.Marshal(roleid);
	os.Marshal(icon);
	os.Marshal(sex);
	os.Marshal(name);
	os.Marshal(grade);
	os.Marshal(attentionnum);
	os.Marshal(fansnum);
	os.Marshal(distance);
	os.Marshal(star);
	os.Marshal(isboth);
	os.Marshal(channel);
	return os;
}

/// <summary>
/// Widths must match Marshal exactly: sex is one byte; icon, grade and isboth are ushort; roleid is
/// ulong; and attentionnum, fansnum, distance and star are uint. A mismatch shifts every later
/// field.
/// </summary>
public OctetsStream Unmarshal(OctetsStream os)
{
	roleid = os.Unmarshal_ulong();
	icon = os.Unmarshal_ushort();
	sex = os.Unmarshal_byte();
	name = os.Unmarshal_string();
	grade = os.Unmarshal_ushort();
	attentionnum = os.Unmarshal_uint();
	fansnum = os.Unmarshal_uint();
	distance = os.Unmarshal_uint();
	star = os.Unmarshal_uint();
	isboth = os.Unmarshal_ushort();
	channel = os.Unmarshal_string();
	return os;
}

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
	__sb__.Append(roleid).Append(',');
	__sb__.Append(icon).Append(',');
	__sb__.Append(sex).Append(',');
	__sb__.Append(name).Append(',');
	__sb__.Append(grade).Append(',');
	__sb__.Append(attentionnum).Append(',');
	__sb__.Append(fansnum).Append(',');
	__sb__.Append(distance).Append(',');
	__sb__.Append(star).Append(',');
	__sb__.Append(isboth).Append(',');
	__sb__.Append(channel).Append(',');
	__sb__.Append(')');
	return __sb__.ToString();
}
}

}
