/*
 * Defines gift, a two-int record (giftid, giftnum) that marshals both values in that order and
 * reads them back in the same order. It has no message id of its own.
 */
namespace msg_class
{
    using UnityEngine;
    using LuaFramework;


public class gift : IMarshal 
{
	public int giftid;
	public int giftnum;
	private OctetsStream _os_ = new OctetsStream();
	 
	public gift()
	{
		giftid = 0;
		giftnum = 0;
	}

	public gift(int giftid, int giftnum)
	{
		this.giftid = giftid;
		this.giftnum = giftnum;
	}
	
	public OctetsStream Marshal(OctetsStream _os_)
	{
		// Field order here must match Unmarshal: giftid first, then giftnum.
		_os_.Marshal(giftid);
		_os_.Marshal(giftnum);
		return _os_;
	}

	public OctetsStream Unmarshal(OctetsStream _os_)
	{
		giftid = _os_.Unmarshal_int();
		giftnum = _os_.Unmarshal_int();
		return _os_;
	}


	public byte[] ToBytes()
	{
		// Clears the private stream, so repeated calls do not append to earlier output.
		_os_.Clear();
	    _os_.Init();
		Marshal(_os_);
		return _os_.GetBytes();
	}

	public override string ToString()
	{
		System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
		_sb_.Append("(");
		_sb_.Append(giftid).Append(",");
		_sb_.Append(giftnum).Append(",");
		_sb_.Append(")");
		return _sb_.ToString();
	}
}

}
