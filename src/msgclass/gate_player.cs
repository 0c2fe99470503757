/*
 * Holds a gate address string, a ushort port, a uint player count and a single-byte type, and
 * converts it to and from an OctetsStream. Marshal and Unmarshal follow the same field order, and
 * gate_register messages embed it as list elements. ToBytes and ToString give bytes and a
 * comma-separated text form.
 */
using System.Linq;
using System.Text;

namespace msg_class{
public class gate_player : IMarshal{
	public string gateip;
	public ushort gateport;
	public uint player_num;
	public byte gatetype;
	public gate_player(){
		gateip = string.Empty;
		gateport =(ushort) 0;
		player_num =(uint) 0;
		gatetype =(byte) 0;
	}
	public gate_player(string gateip,ushort gateport,uint player_num,byte gatetype){
		this.gateip = gateip;
		this.gateport = gateport;
		this.player_num = player_num;
		this.gatetype = gatetype;
	}
	/// <summary>
	/// Order is gateip, gateport, player_num, gatetype, with gatetype written as one byte.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os){
		os.Marshal( gateip );
		os.Marshal( gateport );
		os.Marshal( player_num );
		os.Marshal( gatetype );
		return os;
	}
	/// <summary>
	/// Unmarshal_byte matches the single byte Marshal writes for gatetype; any other width would
	/// break parsing of what follows.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os){
		gateip = os.Unmarshal_string();
		gateport = os.Unmarshal_ushort();
		player_num = os.Unmarshal_uint();
		gatetype = os.Unmarshal_byte();
		return os;
	}

    private OctetsStream _os_ = new OctetsStream();
    /// <summary>
    /// The stream is reset before each call, so the result covers only this entry.
    /// </summary>
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }

    /// <summary>
    /// For example, port 8000, 12 players and type 1 print as "(ip,8000,12,1,)".
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(this.gateip).Append(",");
        sb.Append(this.gateport).Append(",");
        sb.Append(this.player_num).Append(",");
        sb.Append(this.gatetype).Append(",");
        sb.Append(")");
        return sb.ToString();
    }

}}
