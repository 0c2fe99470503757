/*
 * Decodes server message id 238, which reports previous and current grade and star values, two
 * itemdata reward lists and a rank number. Unmarshal fills a new Data from a reused stream, and
 * Process hands it to every subscribed handler. On the wire, the four 16-bit grade and star values
 * come first. Each list follows as a 16-bit count and then its entries, and hisrankno comes last,
 * so its position depends on both list lengths.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class new_grade_match_s2c : IProtocol
	{
		#region id
	   public static readonly ushort MSGID = 238;

	    /// <summary>
	    /// Null until AddReciveListener adds a handler. Removing the last handler sets it back to
	    /// null, so Process logs the message instead of dispatching it.
	    /// </summary>
	    private event ProtocolDelegate onReciveEvent;
	   public static ushort GetMsgId()
	   {
		   return MSGID;
	   }
		#endregion

		#region method
	   public void AddReciveListener(ProtocolDelegate p)
	   {
		   onReciveEvent += p;
	   }
	   
	   public void RemoveReciveListener(ProtocolDelegate p)
	   {
		   onReciveEvent -= p;
	   }

	   /// <summary>
	   /// With no handler, the decoded result is only reported through Debug.LogError.
	   /// </summary>
	   public void Process(object data)
	   {
	      if (onReciveEvent != null)
	      {
	         onReciveEvent(data);
	      }
	      else
	      {
	         Debug.LogError("!!!!!!!! error: s2c "+" msgname:" + "new_grade_match_s2c" +" no handle ");
	      }
	   }

	   public byte[] Marshal(object data)
	   {
	      OctetsStream _os_ = new OctetsStream();
	      ((Data)data).Marshal(_os_);
	      return _os_.GetBytes();
	   }
		/// <summary>
		/// ummarshalOct is shared across calls, so Replace and Init must run on it before each Data
		/// reads from it.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			ummarshalOct.Replace(stream);
		    ummarshalOct.Init();
			msg.Unmarshal(ummarshalOct);
			return msg ;
		}
	   private OctetsStream ummarshalOct = new OctetsStream();
		#endregion

	    #region struct
	    public class Data : IMarshal
	    {
	        public ushort msgid;
	        public ushort hisgrade;
	        public ushort hisstar;
	        public ushort nowgrade;
	        public ushort nowstar;
	        public List<itemdata> matchrewards;
	        public List<itemdata> rankrewards;
	        public ushort hisrankno;
	        private OctetsStream _os_ = new OctetsStream();
	        public Data()
	        {
	           msgid = 238;
	           hisgrade = 0;
	           hisstar = 0;
	           nowgrade = 0;
	           nowstar = 0;
	           matchrewards = new List<itemdata>();
	           rankrewards = new List<itemdata>();
	           hisrankno = 0;
	        }
	        /// <summary>
	        /// Keeps references to the lists passed in, so later changes by the caller appear in
	        /// the next Marshal. A null list makes Marshal throw when it reads Count.
	        /// </summary>
	        public Data(ushort hisgrade,ushort hisstar,ushort nowgrade,ushort nowstar,List<itemdata> matchrewards,List<itemdata> rankrewards,ushort hisrankno)
	        {
	           msgid = 238;
	           this.hisgrade = hisgrade;
	           this.hisstar = hisstar;
	           this.nowgrade = nowgrade;
	           this.nowstar = nowstar;
	           this.matchrewards = matchrewards;
	           this.rankrewards = rankrewards;
	           this.hisrankno = hisrankno;
	        }

	        public OctetsStream Marshal(OctetsStream os)
	        {
	           os.Marshal(msgid);
	           os.Marshal(hisgrade);
	           os.Marshal(hisstar);
	           os.Marshal(nowgrade);
	           os.Marshal(nowstar);
	           // The count is cast to 16 bits, so the prefix matches the list only when the list
	           // has 65535 entries or fewer.
	           os.Marshal((ushort)matchrewards.Count);
	           foreach (itemdata _v_ in matchrewards)
	           {
	              os.Marshal(_v_);
	           }
	           os.Marshal((ushort)rankrewards.Count);
	           foreach (itemdata _v_ in rankrewards)
	           {
	              os.Marshal(_v_);
	           }
	           os.Marshal(hisrankno);
	           return os;
	        }

	        public OctetsStream Unmarshal(OctetsStream os)
	        {
	           msgid = os.Unmarshal_ushort();
	           hisgrade = os.Unmarshal_ushort();
	           hisstar = os.Unmarshal_ushort();
	           nowgrade = os.Unmarshal_ushort();
	           nowstar = os.Unmarshal_ushort();
	           // Example: counts of 2 and then 0 read two itemdata entries into matchrewards,
	           // leave rankrewards empty, and then read hisrankno immediately after.
	           for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
	           {
	              itemdata _v_= new itemdata();
	              _v_.Unmarshal(os);
	              matchrewards.Add(_v_);
	           }
	           for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
	           {
	              itemdata _v_= new itemdata();
	              _v_.Unmarshal(os);
	              rankrewards.Add(_v_);
	           }
	           // Read only after both lists, because its offset depends on how many items each
	           // list held.
	           hisrankno = os.Unmarshal_ushort();
	           return os;
	        }
	        public byte[] ToBytes()
	        {
	           _os_.Clear();
	           _os_.Init();
	           Marshal(_os_);
	           return _os_.GetBytes();
	        }

	        /// <summary>
	        /// No comma follows a closing bracket, so a default Data prints as
	        /// (238,0,0,0,0,[][]0,).
	        /// </summary>
	        public override string ToString()
	        {
	           StringBuilder _sb_ = new StringBuilder();
	           _sb_.Append ("(");
	           _sb_.Append(msgid).Append(",");
	           _sb_.Append(hisgrade).Append(",");
	           _sb_.Append(hisstar).Append(",");
	           _sb_.Append(nowgrade).Append(",");
	           _sb_.Append(nowstar).Append(",");
	           _sb_.Append ("[");
	           foreach (itemdata _v_ in matchrewards)
	           {
	              _sb_.Append(_v_).Append(",");
	           }
	           _sb_.Append ("]");
	           _sb_.Append ("[");
	           foreach (itemdata _v_ in rankrewards)
	           {
	              _sb_.Append(_v_).Append(",");
	           }
	           _sb_.Append ("]");
	           _sb_.Append(hisrankno).Append(",");
	           _sb_.Append(")");
	           return _sb_.ToString();
	        }
	    }
	    #endregion
	}
}
