/*
 * Holds one notice entry and converts it to and from an OctetsStream. The entry has an id, a
 * title, body text, a list of itemdata rewards and a time. The rewards are written as a 16-bit
 * count followed by each item, placed between the text fields and noticetime. Unmarshal reads them
 * back in the same order.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class notice_info : IMarshal 
	{
		public uint noticeid ;
		public string title ;
		public string notice ;
		public List<itemdata> reward ;
		public uint noticetime ;
		private OctetsStream _os_ = new OctetsStream();
		public notice_info()
		{
			noticeid = 0 ;
			title = string.Empty ;
			notice = string.Empty ;
			reward = new List<itemdata>() ;
			noticetime = 0 ;
		}
		/// <summary>
		/// Stores the reward list by reference, so a null list makes Marshal throw when it reads
		/// Count.
		/// </summary>
		public notice_info(uint noticeid,string title,string notice,List<itemdata> reward,uint noticetime)
		{
			this.noticeid = noticeid ;
			this.title = title ;
			this.notice = notice ;
			this.reward = reward ;
			this.noticetime = noticetime ;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(noticeid) ;
			os.Marshal(title) ;
			os.Marshal(notice) ;
			os.Marshal((ushort)reward.Count);
			foreach (itemdata _v_ in reward)
			{
				os.Marshal(_v_) ;
			}
			os.Marshal(noticetime) ;

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			noticeid = os.Unmarshal_uint() ;
			title = os.Unmarshal_string() ;
			notice = os.Unmarshal_string() ;
			// Items are appended to the existing reward list, so unmarshalling into an instance
			// that already holds rewards keeps the old items ahead of the new ones. A count of 0
			// leaves the list unchanged.
			for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
			{
				itemdata _v_ = new itemdata() ;
				_v_.Unmarshal(os) ;
				reward.Add(_v_) ;
			}
			noticetime = os.Unmarshal_uint() ;

			return os ;
		}
		public byte[] ToBytes()
		{
			_os_.Clear();
			_os_.Init();
			Marshal (_os_) ;
			return _os_.GetBytes();
		}
		/// <summary>
		/// A default instance prints as (0,,,[]0,), with no comma after the closing bracket.
		/// </summary>
		public override string  ToString()
		{
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append ("(");
			_sb_.Append(noticeid).Append(",") ;
			_sb_.Append(title).Append(",") ;
			_sb_.Append(notice).Append(",") ;
			_sb_.Append ("[");
			foreach (itemdata _v_ in reward)
			{
				_sb_.Append (_v_).Append (",");
			}
			_sb_.Append ("]");
			_sb_.Append(noticetime).Append(",") ;
			_sb_.Append(")");
			return _sb_.ToString ();
		}
	}
}
