/*
 * Holds one result record of thirteen fields, mixing strings with ushort, uint and ulong numbers,
 * and reads or writes it on an OctetsStream. Marshal and Unmarshal handle the fields in one shared
 * order, and that order, not the declaration order, defines the wire layout. ToBytes serialises
 * through a reused per-instance stream, and ToString lists every field in the same order.
 */
using System.Linq;
using System.Text;

namespace msg_class{
public class gameresult : IMarshal{
	public string gameid;
	public ushort rank;
	public ushort icon;
	public string gamename;
	public string rolename;
	public string area;
	public uint weight;
	public uint money;
	public uint gametime;
	public ushort type;
	public ushort eatnum;
	public ulong playerid;
	public ushort eatplaynum;
	public gameresult(){
		gameid = string.Empty;
		rank =(ushort) 0;
		icon =(ushort) 0;
		gamename = string.Empty;
		rolename = string.Empty;
		area = string.Empty;
		weight =(uint) 0;
		money =(uint) 0;
		gametime =(uint) 0;
		type =(ushort) 0;
		eatnum =(ushort) 0;
		playerid =(ulong) 0;
		eatplaynum =(ushort) 0;
	}
	/// <summary>
	/// Every argument is stored directly; strings and numbers are not checked or normalised.
	/// </summary>
	public gameresult(string gameid,ushort rank,ushort icon,string gamename,string rolename,string area,uint weight,uint money,uint gametime,ushort type,ushort eatnum,ulong playerid,ushort eatplaynum){
		this.gameid = gameid;
		this.rank = rank;
		this.icon = icon;
		this.gamename = gamename;
		this.rolename = rolename;
		this.area = area;
		this.weight = weight;
		this.money = money;
		this.gametime = gametime;
		this.type = type;
		this.eatnum = eatnum;
		this.playerid = playerid;
		this.eatplaynum = eatplaynum;
	}
	/// <summary>
	/// Layout is gameid, rank, icon, gamename, rolename, area, weight, money, gametime, type,
	/// eatnum, playerid, eatplaynum. Each type here must match the Unmarshal_ call used for the
	/// same field.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os){
		os.Marshal( gameid );
		os.Marshal( rank );
		os.Marshal( icon );
		os.Marshal( gamename );
		os.Marshal( rolename );
		os.Marshal( area );
		os.Marshal( weight );
		os.Marshal( money );
		os.Marshal( gametime );
		os.Marshal( type );
		os.Marshal( eatnum );
		os.Marshal( playerid );
		os.Marshal( eatplaynum );
		return os;
	}
	/// <summary>
	/// Reads in the exact sequence of Marshal. For example, reading weight before area would take
	/// the first bytes of the area string as a uint and shift every later field.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os){
		gameid = os.Unmarshal_string();
		rank = os.Unmarshal_ushort();
		icon = os.Unmarshal_ushort();
		gamename = os.Unmarshal_string();
		rolename = os.Unmarshal_string();
		area = os.Unmarshal_string();
		weight = os.Unmarshal_uint();
		money = os.Unmarshal_uint();
		gametime = os.Unmarshal_uint();
		type = os.Unmarshal_ushort();
		eatnum = os.Unmarshal_ushort();
		playerid = os.Unmarshal_ulong();
		eatplaynum = os.Unmarshal_ushort();
		return os;
	}

    private OctetsStream _os_ = new OctetsStream();
    /// <summary>
    /// The shared stream is reset first, so bytes from an earlier call do not leak into this one.
    /// </summary>
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }

    /// <summary>
    /// The output ends with "," before ")" because every field, the last included, is followed by a
    /// comma.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(this.gameid).Append(",");
        sb.Append(this.rank).Append(",");
        sb.Append(this.icon).Append(",");
        sb.Append(this.gamename).Append(",");
        sb.Append(this.rolename).Append(",");
        sb.Append(this.area).Append(",");
        sb.Append(this.weight).Append(",");
        sb.Append(this.money).Append(",");
        sb.Append(this.gametime).Append(",");
        sb.Append(this.type).Append(",");
        sb.Append(this.eatnum).Append(",");
        sb.Append(this.playerid).Append(",");
        sb.Append(this.eatplaynum).Append(",");
        sb.Append(")");
        return sb.ToString();
    }

}}
