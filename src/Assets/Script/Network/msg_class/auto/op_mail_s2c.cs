/*
 * Decodes server message id 532, which carries a list of mailflag entries. Unmarshal refills a
 * reused stream with the incoming bytes and reads a new Data, and Process passes it to every
 * subscribed handler or logs an error when none exists. On the wire, the message id comes first,
 * then a 16-bit count and that many mailflag entries. Marshal writes them in the order Unmarshal
 * reads them.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class op_mail_s2c : IProtocol
	{
		#region id
	   public static readonly ushort MSGID = 532;

	    /// <summary>
	    /// Null until AddReciveListener adds a handler, and null again after the last one is
	    /// removed.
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
	   /// With no handler subscribed, the mail result is only logged through Debug.LogError.
	   /// </summary>
	   public void Process(object data)
	   {
	      if (onReciveEvent != null)
	      {
	         onReciveEvent(data);
	      }
	      else
	      {
	         Debug.LogError("!!!!!!!! error: s2c "+" msgname:" + "op_mail_s2c" +" no handle ");
	      }
	   }

	   public byte[] Marshal(object data)
	   {
	      OctetsStream _os_ = new OctetsStream();
	      ((Data)data).Marshal(_os_);
	      return _os_.GetBytes();
	   }
		/// <summary>
		/// A new Data is created on every call, so entries are never appended onto a list from an
		/// earlier message.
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
	        public List<mailflag> maillist;
	        private OctetsStream _os_ = new OctetsStream();
	        public Data()
	        {
	           msgid = 532;
	           maillist = new List<mailflag>();
	        }
	        public Data(List<mailflag> maillist)
	        {
	           msgid = 532;
	           this.maillist = maillist;
	        }

	        public OctetsStream Marshal(OctetsStream os)
	        {
	           os.Marshal(msgid);
	           os.Marshal((ushort)maillist.Count);
	           foreach (mailflag _v_ in maillist)
	           {
	              os.Marshal(_v_);
	           }
	           return os;
	        }

	        public OctetsStream Unmarshal(OctetsStream os)
	        {
	           msgid = os.Unmarshal_ushort();
	           // A count of 2 reads two mailflag entries in wire order. A count of 0 leaves
	           // maillist empty.
	           for (int _n_ = os.Unmarshal_ushort(); _n_ > 0; --_n_)
	           {
	              mailflag _v_= new mailflag();
	              _v_.Unmarshal(os);
	              maillist.Add(_v_);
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
	        /// A default Data prints as (532,[]).
	        /// </summary>
	        public override string ToString()
	        {
	           StringBuilder _sb_ = new StringBuilder();
	           _sb_.Append ("(");
	           _sb_.Append(msgid).Append(",");
	           _sb_.Append ("[");
	           foreach (mailflag _v_ in maillist)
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
