/// <summary>
/// Plain data holder for one left message: the author's ID, name and icon, the date, a uFabulousNum
/// count, privacy and reply fields, and the content.
/// </summary>
public class LeaveMessage
{
	public string strID;
	public ulong uPlayerID;
	public ushort uBoyOrGirl;
	public ushort uIcon;
	public string strName;
	public ulong uDate;
	public uint uFabulousNum;
	public bool bPrivce;
	public bool bReply;
	public bool bReplyPrivce;
	public ulong uReplyPlayID;
	public string strReplyName;
	public string strReplyContent;
	
	public string strContent;
}
