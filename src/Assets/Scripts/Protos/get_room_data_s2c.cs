/*
 * Defines message 2307, the reply to 2306. Its payload is a join key string, a list of room_player
 * records, a gameid string, and three uint values: servertime, hongbaotime and lifetime. The
 * handler decodes the bytes into a new Data through its reused stream and passes that Data to the
 * listeners. Marshal and Unmarshal share one fixed field order, and the strings and the list sit
 * between fixed-width values. A change to any field's type or position therefore shifts every
 * field read after it.
 */
namespace msg_class
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using LuaFramework;


public class get_room_data_s2c : IProtocol 
{
	public static readonly ushort MSGID = 2307;
	/// <summary>
	/// Reused for each incoming message. Replace and Init load the bytes and reset reading before
	/// the new Data is filled.
	/// </summary>
	private OctetsStream ummarshalOct = new OctetsStream();

	private event ProtocolDelegate onReciveEvent;

	public get_room_data_s2c()
	{
	}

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
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:get_room_data_s2c no handle ");
	}

	public byte[] Marshal(object data)
	{
		OctetsStream _os_ = new OctetsStream();
		((Data)data).Marshal(_os_);
		return _os_.GetBytes();
	}

	public object Unmarshal(byte[] stream)
	{
		Data data = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
		data.Unmarshal(ummarshalOct);
		return data;
	}
	public class Data : IMarshal 
	{
		public ushort msgid;
		public string joinroomkey;
		public List<room_player> players;
		public string gameid;
		public uint servertime;
		public uint hongbaotime;
		public uint lifetime;
		private OctetsStream _os_ = new OctetsStream();
		 
		public Data()
		{
		    msgid = 2307;
			// The default constructor starts both strings as empty and the list as new and empty.
			// Unmarshal then appends players to that empty list.
			joinroomkey = string.Empty;
			players = new List<room_player>();
			gameid = string.Empty;
			servertime = (uint)0;
			hongbaotime = (uint)0;
			lifetime = (uint)0;
		}
	
		public Data(string joinroomkey, List<room_player> players, string gameid, uint servertime, uint hongbaotime, uint lifetime)
		{
			this.msgid = 2307;
			this.joinroomkey = joinroomkey;
			// Keeps the caller's list reference without copying it.
			this.players = players;
			this.gameid = gameid;
			this.servertime = servertime;
			this.hongbaotime = hongbaotime;
			this.lifetime = lifetime;
		}
		
		public OctetsStream Marshal(OctetsStream _os_)
		{
			_os_.Marshal(msgid);
			_os_.Marshal(joinroomkey);
			// The player count is a ushort written between the two strings. The list therefore
			// holds at most 65535 entries on the wire.
			_os_.Marshal((ushort)this.players.Count);
			foreach (room_player _v_ in this.players)
				_os_.Marshal(_v_);
			_os_.Marshal(gameid);
			_os_.Marshal(servertime);
			_os_.Marshal(hongbaotime);
			_os_.Marshal(lifetime);
			return _os_;
		}

		public OctetsStream Unmarshal(OctetsStream _os_)
		{
			msgid = _os_.Unmarshal_ushort();
			{ this.joinroomkey = _os_.Unmarshal_string();}
			// Reads the count and then decodes that many room_player records in sequence. A count
			// of 0 moves straight on to reading gameid.
			for (int _c_ = _os_.Unmarshal_ushort(); _c_ > 0; --_c_)
			{
				room_player _v_ = new room_player();
				_v_.Unmarshal(_os_);
				this.players.Add(_v_);
			}
			{ this.gameid = _os_.Unmarshal_string();}
			// Three uints read in the same order Marshal wrote them: servertime, hongbaotime,
			// lifetime.
			servertime = _os_.Unmarshal_uint();
			hongbaotime = _os_.Unmarshal_uint();
			lifetime = _os_.Unmarshal_uint();
			return _os_;
		}


		public byte[] ToBytes()
		{
			// The record's private stream is cleared before each marshal, so its bytes are not
			// reused across calls.
			_os_.Clear();
		    _os_.Init();
			Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Produces a debug string with a comma after each value. The player list is shown in
		/// brackets, each element through its own ToString.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
			_sb_.Append("(");
			_sb_.Append(msgid).Append(",");
			_sb_.Append(joinroomkey).Append(",");
			_sb_.Append("[");
			foreach (room_player _v_ in this.players)
				_sb_.Append(_v_).Append(",");
			_sb_.Append("]");
			_sb_.Append(gameid).Append(",");
			_sb_.Append(servertime).Append(",");
			_sb_.Append(hongbaotime).Append(",");
			_sb_.Append(lifetime).Append(",");
			_sb_.Append(")");
			return _sb_.ToString();
		}
	}
}

}
