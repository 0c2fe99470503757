/*
 * Defines message 894, which describes one zhandui: an id, a name, an icon, a notice text, several
 * ushort counters, a list of zhandui_event entries and a leader id. Data writes these in one fixed
 * order, with the event list prefixed by a ushort count and leader last. Unmarshal reads them in
 * exactly that order. The outer handler decodes incoming bytes into a new Data with a reused
 * stream and passes it to the registered listeners.
 */
namespace msg_class{
using System;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;


//定义协议处理句柄

public class zhandui_info_s2c : IProtocol
{
	public static readonly ushort MSGID = 894;
	private event ProtocolDelegate onReciveEvent;
	//报文原形，用于发送协议的实例
	public class Data:IMarshal
	{
		public Data()
		{
			msgid = 894;
			zhanduiid = 0;
			// Strings start as "" and the list starts empty, so a default Data can be marshalled
			// or printed without null checks.
			name = "";
			icon = 0;
			notice = "";
			level = 0;
			curnum = 0;
			maxnum = 0;
			score = 0;
			rankno = 0;
			fansnum = 0;
			eventdata = new System.Collections.Generic.List<zhandui_event>();
			leader = 0;
		}
		/// <summary>
		/// Parameters follow the wire order. The eventdata list passed in is stored as given, not
		/// copied here.
		/// </summary>
		public Data(ulong zhanduiid, string name, ushort icon, string notice, ushort level, ushort curnum, ushort maxnum, ushort score, ushort rankno, ushort fansnum, System.Collections.Generic.List<zhandui_event> eventdata, ulong leader)
		{
			this.msgid = 894;
			this.zhanduiid = zhanduiid;
			this.name = name;
			this.icon = icon;
			this.notice = notice;
			this.level = level;
			this.curnum = curnum;
			this.maxnum = maxnum;
			this.score = score;
			this.rankno = rankno;
			this.fansnum = fansnum;
			this.eventdata = eventdata;
			this.leader = leader;
		}
		public ushort msgid;
		public ulong zhanduiid;
		public string name;
		public ushort icon;
		public string notice;
		public ushort level;
		public ushort curnum;
		public ushort maxnum;
		/// <summary>
		/// score, rankno and fansnum are ushort, so each can hold values from 0 to 65535 only.
		/// </summary>
		public ushort score;
		public ushort rankno;
		public ushort fansnum;
		public System.Collections.Generic.List<zhandui_event> eventdata;
		public ulong leader;
		OctetsStream _os_ = new OctetsStream();

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(zhanduiid);
			os.Marshal(name);
			os.Marshal(icon);
			os.Marshal(notice);
			os.Marshal(level);
			os.Marshal(curnum);
			os.Marshal(maxnum);
			os.Marshal(score);
			os.Marshal(rankno);
			os.Marshal(fansnum);
			// Count prefix for the event list. With more than 65535 entries, the ushort cast
			// wraps; for example, 65536 becomes 0, and the written count no longer matches the
			// entries written after it.
			os.Marshal((ushort)eventdata.Count);
			foreach (zhandui_event _v0 in eventdata)
			{
				os.Marshal(_v0);
			}
			// leader comes after the variable-length event list. A reader must take in every event
			// before it can reach this field.
			os.Marshal(leader);
			return os;
		}

		/// <summary>
		/// Every read must mirror Marshal field for field. Swapping any two reads would shift all
		/// later values, because the format has no field tags.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			zhanduiid = os.Unmarshal_ulong();
			name = os.Unmarshal_string();
			icon = os.Unmarshal_ushort();
			notice = os.Unmarshal_string();
			level = os.Unmarshal_ushort();
			curnum = os.Unmarshal_ushort();
			maxnum = os.Unmarshal_ushort();
			score = os.Unmarshal_ushort();
			rankno = os.Unmarshal_ushort();
			fansnum = os.Unmarshal_ushort();
			// Reads the count, then decodes each zhandui_event in turn and appends it. Starting
			// from a fresh Data, eventdata holds exactly the received entries; a count of 0 leaves
			// it empty.
			for (int _c0 = os.Unmarshal_ushort(); _c0 > 0; --_c0)
			{
				zhandui_event _v0;
				_v0 = new zhandui_event();
				_v0.Unmarshal(os);
				eventdata.Add(_v0);
			}
			leader = os.Unmarshal_ulong();
			return os;
		}
		
		public byte[] ToBytes()
		{
			// This instance's stream is reset before every ToBytes call, because it is reused each
			// time.
			_os_.Clear();
			_os_.Init();
        	Marshal(_os_);
			return _os_.GetBytes();
		}
		
        public override string ToString()
        {
			// With two events and leader 7, the text looks like "(894,...,[e1,e2,]7,)". No comma
			// is written between "]" and leader.
			StringBuilder _sb_ = new StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(zhanduiid).Append(",");
			_sb_.Append(name).Append(",");
			_sb_.Append(icon).Append(",");
			_sb_.Append(notice).Append(",");
			_sb_.Append(level).Append(",");
			_sb_.Append(curnum).Append(",");
			_sb_.Append(maxnum).Append(",");
			_sb_.Append(score).Append(",");
			_sb_.Append(rankno).Append(",");
			_sb_.Append(fansnum).Append(",");
			_sb_.Append("[");
			foreach (zhandui_event _v in eventdata)
        	{
				_sb_.Append(_v).Append(",");
			}
			_sb_.Append("]");
			_sb_.Append(leader).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
        }
    }
	/// <summary>
	/// One stream shared by all Unmarshal calls on this handler.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	public static ushort GetMsgId()
	{
		return MSGID;
	} 
	
	//添加协议回调
	public void AddReciveListener(ProtocolDelegate p)
	{
		onReciveEvent += p;
	}
	//删除协议回调
	public void RemoveReciveListener(ProtocolDelegate p)
	{
		onReciveEvent -= p;
	}

	//处理协议
	public void Process(System.Object data)
	{
		// Each listener receives the decoded Data as an object and must cast it back itself.
		if(null != onReciveEvent)
			onReciveEvent(data);
		else
			UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:zhandui_info_s2c no handle ");
	}

	public byte[] Marshal(System.Object data)
	{
    	// The cast throws if data is not a zhandui_info_s2c.Data.
    	OctetsStream os = new OctetsStream();
		((zhandui_info_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public System.Object Unmarshal(byte[] stream)
	{
		zhandui_info_s2c.Data data = new zhandui_info_s2c.Data();
		// Loads the bytes and re-initialises before reading, because the stream may still hold
		// data from the last message.
		ummarshalOct.Replace(stream);
		ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
}
}
