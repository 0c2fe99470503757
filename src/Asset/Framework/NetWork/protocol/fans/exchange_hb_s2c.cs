/*
 * Encodes and decodes message 682, which carries an exchange code string and an hbid value.
 * Unmarshal builds a default Data and fills it from the instance's reused decode stream, and
 * Process then passes the object to registered listeners. Marshal and ToBytes both serialize
 * through Data.Marshal: the first uses a new stream per call, the second the Data's own cached
 * stream.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<remarks>msgid:682</remarks>
public class exchange_hb_s2c : IProtocol
{
	public static readonly ushort MSGID = 682;

	private event ProtocolDelegate onReciveEvent;

	public static ushort GetMsgId() 
	{
		return MSGID;
	}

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:exchange_hb_s2c no handle "); 
        }
    }
	
	OctetsStream ummarshalOct = new OctetsStream();
	public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        data.Unmarshal(ummarshalOct);
        return data;
    }

	public class Data:IMarshal
	{
				public ushort msgid;
		public string exchange_code;
		public ushort hbid;

		private OctetsStream _os_ = new OctetsStream();

		/// <summary>
		/// The defaults are an empty code and hbid 0, so a Data built for decoding holds no null
		/// string before Unmarshal fills it.
		/// </summary>
		public Data() 
		{
					msgid = 682;
		exchange_code = string.Empty;
		hbid = 0;
		}

		public Data(string exchange_code, ushort hbid) 
		{
					msgid = 682;
			this.exchange_code = exchange_code;
			this.hbid = hbid;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(exchange_code);
			os.Marshal(hbid);
			return os;
		}

		/// <summary>
		/// Reads fields in the same order Marshal writes them: msgid, exchange_code, hbid.
		/// Reordering either method alone breaks the round trip.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			exchange_code = os.Unmarshal_string();
			hbid = os.Unmarshal_ushort();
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
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append(exchange_code).Append(',');
			__sb__.Append(hbid).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
