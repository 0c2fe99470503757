/*
 * Holds a record of three ushort and three uint values and converts it to and from an
 * OctetsStream. The write order in Marshal and the read order in Unmarshal match field for field,
 * so a marshalled record parses back unchanged. ToBytes produces the bytes through a reused
 * per-instance stream, and ToString gives a comma-separated dump.
 */
using System.Linq;
using System.Text;

namespace msg_class{
public class gamedata : IMarshal{
	public ushort type;
	public ushort gamenum;
	public ushort mvp;
	public uint eatnum;
	public uint eatrole;
	public uint maxweight;
	public gamedata(){
		type =(ushort) 0;
		gamenum =(ushort) 0;
		mvp =(ushort) 0;
		eatnum =(uint) 0;
		eatrole =(uint) 0;
		maxweight =(uint) 0;
	}
	public gamedata(ushort type,ushort gamenum,ushort mvp,uint eatnum,uint eatrole,uint maxweight){
		this.type = type;
		this.gamenum = gamenum;
		this.mvp = mvp;
		this.eatnum = eatnum;
		this.eatrole = eatrole;
		this.maxweight = maxweight;
	}
	/// <summary>
	/// Order is type, gamenum, mvp as ushort, then eatnum, eatrole, maxweight as uint; Unmarshal
	/// must read the same sequence.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os){
		os.Marshal( type );
		os.Marshal( gamenum );
		os.Marshal( mvp );
		os.Marshal( eatnum );
		os.Marshal( eatrole );
		os.Marshal( maxweight );
		return os;
	}
	/// <summary>
	/// Each read advances the stream, so reordering these lines would assign values to the wrong
	/// fields.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os){
		type = os.Unmarshal_ushort();
		gamenum = os.Unmarshal_ushort();
		mvp = os.Unmarshal_ushort();
		eatnum = os.Unmarshal_uint();
		eatrole = os.Unmarshal_uint();
		maxweight = os.Unmarshal_uint();
		return os;
	}

    private OctetsStream _os_ = new OctetsStream();
    /// <summary>
    /// Clear and Init run first so that each call starts from an empty stream.
    /// </summary>
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }

    /// <summary>
    /// For example type 1, gamenum 2, mvp 0, eatnum 5, eatrole 3, maxweight 40 prints
    /// "(1,2,0,5,3,40,)".
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(this.type).Append(",");
        sb.Append(this.gamenum).Append(",");
        sb.Append(this.mvp).Append(",");
        sb.Append(this.eatnum).Append(",");
        sb.Append(this.eatrole).Append(",");
        sb.Append(this.maxweight).Append(",");
        sb.Append(")");
        return sb.ToString();
    }

}}
