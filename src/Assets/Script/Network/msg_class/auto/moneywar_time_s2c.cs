/*
 * Decodes and dispatches a server message with id 632 that carries a list of moneywar_time
 * entries. Incoming bytes go through Unmarshal, which loads them into one reusable stream and
 * reads them into a fresh Data. Process then hands that Data to every subscribed handler. Marshal
 * and Data.ToBytes run the reverse path, writing the id, a 16-bit count and then each entry, in
 * that order.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class moneywar_time_s2c : IProtocol
	{
		#region id
	   public static readonly ushort MSGID = 632;

	    /// <summary>
	    /// A multicast handler list that Process invokes. It is null until AddReciveListener adds a
	    /// handler, and it becomes null again when the last handler is removed.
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
	   /// Every subscribed handler receives the same decoded object. With no handler, the message
	   /// is only logged as an error and goes nowhere else.
	   /// </summary>
	   public void Process(object data)
	   {
	      if (onReciveEvent != null)
	      {
	         onReciveEvent(data);
	      }
	      else
	      {
	         Debug.LogError("!!!!!!!! error: s2c "+" msgname:" + "moneywar_time_s2c" +" no handle ");
	      }
	   }

	   /// <summary>
	   /// Casts its argument to this class's Data, so passing another message's Data throws
	   /// InvalidCastException.
	   /// </summary>
	   public byte[] Marshal(object data)
	   {
	      OctetsStream _os_ = new OctetsStream();
	      ((Data)data).Marshal(_os_);
	      return _os_.GetBytes();
	   }
		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			// The same stream instance serves every call, so Replace loads the new bytes and Init
			// runs before Data starts reading from it.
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
	        public List<moneywar_time> times;
	        private OctetsStream _os_ = new OctetsStream();
	        public Data()
	        {
	           msgid = 632;
	           times = new List<moneywar_time>();
	        }
	        public Data(List<moneywar_time> times)
	        {
	           msgid = 632;
	           this.times = times;
	        }

	        public OctetsStream Marshal(OctetsStream os)
	        {
	           os.Marshal(msgid);
	           os.Marshal((ushort)times.Count);
	           foreach (moneywar_time _v_ in times)
	           {
	              os.Marshal(_v_);
	           }
	           return os;
	        }

	        public OctetsStream Unmarshal(OctetsStream os)
	        {
	           msgid = os.Unmarshal_ushort();
	           // Reads the 16-bit count first. A count of 0 skips the loop and leaves times empty,
	           // while a count of 2 reads exactly two entries and appends them in wire order.
	           for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
	           {
	              moneywar_time _v_= new moneywar_time();
	              _v_.Unmarshal(os);
	              times.Add(_v_);
	           }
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
	        /// Lists print in brackets, so a default Data prints as (632,[]).
	        /// </summary>
	        public override string ToString()
	        {
	           StringBuilder _sb_ = new StringBuilder();
	           _sb_.Append ("(");
	           _sb_.Append(msgid).Append(",");
	           _sb_.Append ("[");
	           foreach (moneywar_time _v_ in times)
	           {
	              _sb_.Append(_v_).Append(",");
	           }
	           _sb_.Append ("]");
	           _sb_.Append(")");
	           return _sb_.ToString();
	        }
	    }
	    #endregion
	}
}
