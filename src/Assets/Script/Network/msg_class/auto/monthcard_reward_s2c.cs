/*
 * Decodes the server reply for message id 792, which carries a chargeid, a result code and a
 * rewardtime. Unmarshal loads the bytes into a reused stream and fills a new Data. Process passes
 * that Data to all subscribed handlers. On the wire, msgid, chargeid and result are 16-bit values,
 * followed by rewardtime as 32 bits.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class monthcard_reward_s2c : IProtocol
	{
		#region id
	   public static readonly ushort MSGID = 792;

	    /// <summary>
	    /// Stays null until a handler is added. Removing the last handler makes it null again,
	    /// which turns Process into a logged error.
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
	   /// With no subscriber, the decoded reply is only logged and then dropped.
	   /// </summary>
	   public void Process(object data)
	   {
	      if (onReciveEvent != null)
	      {
	         onReciveEvent(data);
	      }
	      else
	      {
	         Debug.LogError("!!!!!!!! error: s2c "+" msgname:" + "monthcard_reward_s2c" +" no handle ");
	      }
	   }

	   public byte[] Marshal(object data)
	   {
	      OctetsStream _os_ = new OctetsStream();
	      ((Data)data).Marshal(_os_);
	      return _os_.GetBytes();
	   }
		/// <summary>
		/// Each call builds a new Data, but all calls share ummarshalOct, so the returned Data
		/// holds decoded field values and keeps no link to the stream.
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
	        public ushort chargeid;
	        public ushort result;
	        public uint rewardtime;
	        private OctetsStream _os_ = new OctetsStream();
	        public Data()
	        {
	           msgid = 792;
	           chargeid = 0;
	           result = 0;
	           rewardtime = 0;
	        }
	        public Data(ushort chargeid,ushort result,uint rewardtime)
	        {
	           msgid = 792;
	           this.chargeid = chargeid;
	           this.result = result;
	           this.rewardtime = rewardtime;
	        }

	        public OctetsStream Marshal(OctetsStream os)
	        {
	           os.Marshal(msgid);
	           os.Marshal(chargeid);
	           os.Marshal(result);
	           os.Marshal(rewardtime);
	           return os;
	        }

	        /// <summary>
	        /// Reads mirror Marshal exactly. Swapping chargeid and result, or reading rewardtime at
	        /// another width, would shift or corrupt the values.
	        /// </summary>
	        public OctetsStream Unmarshal(OctetsStream os)
	        {
	           msgid = os.Unmarshal_ushort();
	           chargeid = os.Unmarshal_ushort();
	           result = os.Unmarshal_ushort();
	           rewardtime = os.Unmarshal_uint();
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
	        /// A default Data prints as (792,0,0,0,), with a comma after every field.
	        /// </summary>
	        public override string ToString()
	        {
	           StringBuilder _sb_ = new StringBuilder();
	           _sb_.Append ("(");
	           _sb_.Append(msgid).Append(",");
	           _sb_.Append(chargeid).Append(",");
	           _sb_.Append(result).Append(",");
	           _sb_.Append(rewardtime).Append(",");
	           _sb_.Append(")");
	           return _sb_.ToString();
	        }
	    }
	    #endregion
	}
}
