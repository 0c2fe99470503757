/*
 * Holds one record of a player id, an icon, a name and a friendly value, and reads or writes it on
 * an OctetsStream. Marshal and Unmarshal use the same field order and widths, so one side's output
 * parses on the other. ToBytes serialises through a per-instance stream.
 */
using System.Linq;
using System.Text;

namespace msg_class{
public class friendlyata : IMarshal{
	public ulong playerid;
	public ushort icon;
	public string name;
	public uint friendly;
	public friendlyata(){
		playerid =(ulong) 0;
		icon =(ushort) 0;
		name = string.Empty;
		friendly =(uint) 0;
	}
	public friendlyata(ulong playerid,ushort icon,string name,uint friendly){
		this.playerid = playerid;
		this.icon = icon;
		this.name = name;
		this.friendly = friendly;
	}
	/// <summary>
	/// Widths are ulong, ushort, string, uint; changing one here without changing Unmarshal
	/// misaligns every later field.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os){
		os.Marshal( playerid );
		os.Marshal( icon );
		os.Marshal( name );
		os.Marshal( friendly );
		return os;
	}
	/// <summary>
	/// Reads back in the order Marshal writes and returns the same stream, so a caller can chain
	/// further reads.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os){
		playerid = os.Unmarshal_ulong();
		icon = os.Unmarshal_ushort();
		name = os.Unmarshal_string();
		friendly = os.Unmarshal_uint();
		return os;
	}

    private OctetsStream _os_ = new OctetsStream();
    /// <summary>
    /// The stream is cleared and reinitialised before each call to keep earlier output out.
    /// </summary>
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }

    /// <summary>
    /// Prints as, for example, "(9,2,n,100,)", with a comma after every field.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(this.playerid).Append(",");
        sb.Append(this.icon).Append(",");
        sb.Append(this.name).Append(",");
        sb.Append(this.friendly).Append(",");
        sb.Append(")");
        return sb.ToString();
    }

}}
