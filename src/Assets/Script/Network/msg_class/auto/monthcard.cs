/*
 * Holds one month card record and converts it to and from an OctetsStream. Marshal writes chargeid
 * as 16 bits, then starttime, endtime and rewardtime as 32 bits each. Unmarshal reads them back in
 * that same order, so the two methods must change together.
 */
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class monthcard : IMarshal 
	{
		public ushort chargeid ;
		public uint starttime ;
		public uint endtime ;
		public uint rewardtime ;
		private OctetsStream _os_ = new OctetsStream();
		public monthcard()
		{
			chargeid = 0 ;
			starttime = 0 ;
			endtime = 0 ;
			rewardtime = 0 ;
		}
		public monthcard(ushort chargeid,uint starttime,uint endtime,uint rewardtime)
		{
			this.chargeid = chargeid ;
			this.starttime = starttime ;
			this.endtime = endtime ;
			this.rewardtime = rewardtime ;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(chargeid) ;
			os.Marshal(starttime) ;
			os.Marshal(endtime) ;
			os.Marshal(rewardtime) ;

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			chargeid = os.Unmarshal_ushort() ;
			starttime = os.Unmarshal_uint() ;
			endtime = os.Unmarshal_uint() ;
			rewardtime = os.Unmarshal_uint() ;

			return os ;
		}
		/// <summary>
		/// Clear and Init run on the per-instance stream before every Marshal, because the same
		/// stream serves each ToBytes call.
		/// </summary>
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			Marshal (_os_) ;
			return _os_.GetBytes();
		}
		/// <summary>
		/// Every field gets a trailing comma, so new monthcard(3,10,20,0) prints as (3,10,20,0,).
		/// </summary>
		public override string  ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append ("(");
			_sb_.Append(chargeid).Append(",") ;
			_sb_.Append(starttime).Append(",") ;
			_sb_.Append(endtime).Append(",") ;
			_sb_.Append(rewardtime).Append(",") ;
			_sb_.Append(")");
			return _sb_.ToString ();
		}
	}
}
