/*
 * Holds a server id and a list of kv attributes, and writes or reads them on an OctetsStream as a
 * ushort id, a ushort count and then each kv in turn. Unmarshal adds to the list the constructor
 * created. game_serverlist_s2c nests it as list elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace msg_class{
public class gate_server : IMarshal{
	public ushort serverid;
	public List <kv> attrs ;   
	public gate_server(){
		serverid =(ushort) 0;
		attrs = new List <kv>();
	}
	public gate_server(ushort serverid,List <kv> attrs){
		this.serverid = serverid;
		this.attrs = attrs;
	}
	public OctetsStream Marshal(OctetsStream os){
		os.Marshal( serverid );
		// The count must fit a ushort, so attrs may hold at most 65535 entries. Two attributes
		// give count 2, followed by each kv's own bytes.
		os.Marshal((ushort) attrs.Count );
		foreach ( kv val in attrs ){
			os.Marshal((IMarshal) val);
		}
		return os;
	}
	public OctetsStream Unmarshal(OctetsStream os){
		serverid = os.Unmarshal_ushort();
		// A count of 0 reads nothing; otherwise a new kv is filled and appended for each step down
		// to 1.
		for ( int i_attrs = os.Unmarshal_ushort() ; i_attrs>0 ; --i_attrs ){
			kv val = new kv();
			val.Unmarshal( os);
			attrs.Add( val );
		}
		return os;
	}

    private OctetsStream _os_ = new OctetsStream();
    /// <summary>
    /// The stream is cleared first, so repeated calls return only the current content.
    /// </summary>
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }

    /// <summary>
    /// For example, id 4 with an empty attrs prints "(4,[])".
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(this.serverid).Append(",");
        sb.Append("[");
        foreach (var val in this.attrs)
        {
            sb.Append(val).Append(",");
        }
        sb.Append("]");
        sb.Append(")");
        return sb.ToString();
    }

}}
