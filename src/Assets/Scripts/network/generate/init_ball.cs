/*
 * Holds a ball's weight, position data and creation time, and converts them to and from an
 * OctetsStream in that order; the position is handled by ball_posinfo's own Marshal and Unmarshal.
 */
using System.Text;

namespace msg_class
{
	public class init_ball: IMarshal
	{
		public init_ball()
		{
			weight = 0;
			ballmovedata = new ball_posinfo();
			createtime = 0;

		}
		public init_ball
		(
			float weight,
			ball_posinfo ballmovedata,
			uint createtime
		)
		{
			this.weight = weight;
			this.ballmovedata = ballmovedata;
			this.createtime = createtime;
		}

		public float weight;//(球的重量)
		public ball_posinfo ballmovedata;//(球的位置信息)
		public uint createtime;//(出生时间   csharp服务器 使用)

		private OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(weight);//(球的重量)
			os.Marshal(ballmovedata);//(球的位置信息)
			os.Marshal(createtime);//(出生时间   csharp服务器 使用)
			return os;
		}

		/// <summary>
		/// ballmovedata is filled in place, so it must be non-null. The parameterless constructor
		/// supplies a new ball_posinfo, while the other constructor keeps whatever was passed.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			weight = os.Unmarshal_float();//(球的重量)
			ballmovedata.Unmarshal(os);//(球的位置信息)
			createtime = os.Unmarshal_uint();//(出生时间   csharp服务器 使用)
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
			StringBuilder sb = new StringBuilder();

			sb.Append('(');
			sb.Append(weight).Append(',');
			sb.Append(ballmovedata).Append(',');
			sb.Append(createtime).Append(',');
			sb.Append(')');

			return sb.ToString();
		}

	}

}
