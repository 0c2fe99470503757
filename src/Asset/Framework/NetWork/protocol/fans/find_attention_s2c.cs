/*
 * Decodes and encodes message 657, the reply to a search: a status, then the found role's name,
 * icon, sex, id, attentionstate and channel. Unmarshal fills a default Data from the instance's
 * reused stream, and Process hands it to subscribed listeners, logging an error when there are
 * none. Data writes and reads the eight fields in one fixed sequence that both directions must
 * keep.
 */
using System;
using System.Text;
using System.Net.Sockets;
using UnityEngine;

namespace msg_class
{
///<summary>搜索关注s2c</summary>
///<remarks>msgid:657</remarks>
public class find_attention_s2c : IProtocol
{
	public static readonly ushort MSGID = 657;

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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:find_attention_s2c no handle "); 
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
		public short result; //返回状态（0失败1成功-1我自己的roleid-2不存在的roleid-3用户未注册未关注）
		public string name;
		public ushort icon;
		public byte sex;
		public ulong roleid;
		public ushort attentionstate;
		public string channel;

		private OctetsStream _os_ = new OctetsStream();

		/// <summary>
		/// The defaults are result 0 and empty strings, so a Data built for decoding starts with no
		/// null fields.
		/// </summary>
		public Data() 
		{
					msgid = 657;
		result = 0;
		name = string.Empty;
		icon = 0;
		sex = 0;
		roleid = 0;
		attentionstate = 0;
		channel = string.Empty;
		}

		/// <summary>
		/// Takes the fields in wire order after msgid, which the constructor fixes at 657.
		/// </summary>
		public Data(short result, string name, ushort icon, byte sex, ulong roleid, ushort attentionstate, string channel) 
		{
					msgid = 657;
      this.result = result;
			this.name = name;
			this.icon = icon;
			this.sex = sex;
			this.roleid = roleid;
			this.attentionstate = attentionstate;
			this.channel = channel;
		}

		/// <summary>
		/// sex goes out as one byte and roleid as a ulong, so Unmarshal must read the matching
		/// widths in the same position.
		/// </summary>
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
      os.Marshal(this.result);
			os.Marshal(name);
			os.Marshal(icon);
			os.Marshal(sex);
			os.Marshal(roleid);
			os.Marshal(attentionstate);
			os.Marshal(channel);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// result is read as a signed 16-bit value so the negative statuses keep their sign;
			// reading it unsigned would turn -1 into 65535.
			this.result = os.Unmarshal_short();
			name = os.Unmarshal_string();
			icon = os.Unmarshal_ushort();
			sex = os.Unmarshal_byte();
			roleid = os.Unmarshal_ulong();
			attentionstate = os.Unmarshal_ushort();
			channel = os.Unmarshal_string();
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
		/// Lists every field with a trailing comma; a result of 1 with name abc, icon 3, sex 0,
		/// roleid 42, attentionstate 1 and channel xyz prints as (657,1,abc,3,0,42,1,xyz,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder __sb__ = new StringBuilder();
			__sb__.Append('(');
			__sb__.Append(msgid).Append(',');
			__sb__.Append(this.result).Append(',');
			__sb__.Append(name).Append(',');
			__sb__.Append(icon).Append(',');
			__sb__.Append(sex).Append(',');
			__sb__.Append(roleid).Append(',');
			__sb__.Append(attentionstate).Append(',');
			__sb__.Append(channel).Append(',');
			__sb__.Append(')');
			return __sb__.ToString();
		}
	}

}
}
