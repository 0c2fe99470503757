/*
 * Holds one movement record nested inside the surprise_move_s2c list: a ushort ball id, start and
 * end coordinates as four floats, and a 64-bit creation value. It has no message id of its own, so
 * it is read and written only inside an enclosing message's stream at the point where that
 * message's list appears.
 */
namespace msg_class
{
	using System.Text;
	public class surprise_movedata : IMarshal
	{
		public surprise_movedata()
		{
			ballid = 0;
			posx = 0f;
			posy = 0f;
			endposx = 0f;
			endposy = 0f;
			createtime = 0;
		}
		
		public surprise_movedata (ushort ballid, float posx, float posy, float endposx, float endposy, ulong createtime) 
		{
			this.ballid = ballid;
			this.posx = posx;
			this.posy = posy;
			this.endposx = endposx;
			this.endposy = endposy;
			this.createtime = createtime;
		}
		private OctetsStream _os_ = new OctetsStream();
		public byte[] ToBytes()
		{
			// Clearing and reinitialising the buffer first keeps repeated calls from accumulating
			// bytes.
			_os_.Clear(); _os_.Init(); 
			Marshal(_os_); return _os_.GetBytes();
		}
		
		
		 public OctetsStream Marshal (OctetsStream os) 
		{
			// The order ballid, posx, posy, endposx, endposy, createtime must match Unmarshal
			// exactly, because only the values are written, with no names or tags.
			os.Marshal(ballid);
			os.Marshal(posx);
			os.Marshal(posy);
			os.Marshal(endposx);
			os.Marshal(endposy);
			os.Marshal(createtime);
			return os;
		}
		
		public OctetsStream Unmarshal (OctetsStream os) 
		{
			// Reads the fields back in the order Marshal wrote them. The enclosing message's loop
			// calls this once per counted record.
			ballid = os.Unmarshal_ushort();
			posx = os.Unmarshal_float();
			posy = os.Unmarshal_float();
			endposx = os.Unmarshal_float();
			endposy = os.Unmarshal_float();
			createtime = os.Unmarshal_ulong();
			return os;
		}
		
		public override string ToString()
		{
			var sb = new StringBuilder();
			// Every field, the last included, is followed by a comma, for example
			// (5,1,2,3,4,100,).
			sb.Append('(');
			sb.Append((ushort)ballid).Append(',');
			sb.Append((float)posx).Append(',');
			sb.Append((float)posy).Append(',');
			sb.Append((float)endposx).Append(',');
			sb.Append((float)endposy).Append(',');
			sb.Append((ulong)createtime).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
		public ushort ballid;
		public float posx;
		public float posy;
		public float endposx;
		public float endposy;
		public ulong createtime;
	}
}
