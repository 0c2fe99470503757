/*
 * Builds the client request for message id 791, which carries an auth block and a chargeid. Each
 * Data constructor fetches the auth object from NetworkManager for this id. Marshal then writes
 * msgid, auth and chargeid in that order. The class also has the same listener, Process and
 * Unmarshal methods as the receiving messages, and Unmarshal reads the fields back in the written
 * order.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine ;
using ProtoBuf;

namespace msg_class
{
	public class monthcard_reward_c2s : IProtocol
	{
		#region id
	   public static readonly ushort MSGID = 791;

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

	   public void Process(object data)
	   {
	      if (onReciveEvent != null)
	      {
	         onReciveEvent(data);
	      }
	      else
	      {
	         Debug.LogError("!!!!!!!! error: s2c "+" msgname:" + "monthcard_reward_c2s" +" no handle ");
	      }
	   }

	   /// <summary>
	   /// Casts its argument to this class's Data. Any other type throws InvalidCastException, and
	   /// a null argument fails when Marshal is called on it.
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
	        public http_auth auth;
	        public ushort chargeid;
	        private OctetsStream _os_ = new OctetsStream();
	        public Data()
	        {
	           msgid = 791;
	           // Auth is taken once at construction, so a Data built earlier keeps whatever
	           // NetworkManager returned at that moment.
	           auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
	           chargeid = 0;
	        }
	        public Data(ushort chargeid)
	        {
	           msgid = 791;
	           auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
	           this.chargeid = chargeid;
	        }

	        public OctetsStream Marshal(OctetsStream os)
	        {
	           // The order msgid, auth, chargeid is the wire layout that Unmarshal below expects.
	           os.Marshal(msgid);
	           os.Marshal(auth);
	           os.Marshal(chargeid);
	           return os;
	        }

	        public OctetsStream Unmarshal(OctetsStream os)
	        {
	           msgid = os.Unmarshal_ushort();
	           // Reads into the auth object set by the constructor instead of creating a new one,
	           // so that object must exist before Unmarshal runs.
	           auth.Unmarshal(os);
	           chargeid = os.Unmarshal_ushort();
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
	           StringBuilder _sb_ = new StringBuilder();
	           _sb_.Append ("(");
	           _sb_.Append(msgid).Append(",");
	           _sb_.Append(auth).Append(",");
	           _sb_.Append(chargeid).Append(",");
	           _sb_.Append(")");
	           return _sb_.ToString();
	        }
	    }
	    #endregion
	}
}
