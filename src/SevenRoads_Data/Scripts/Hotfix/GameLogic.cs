/*
 * Builds the wire form of a set of network messages and reads them back. Each of the nine protocol
 * classes pairs a static MSGID with a nested Data payload, converts between byte arrays and Data
 * through an OctetsStream, and hands decoded payloads to listeners. Data.Marshal writes msgid
 * first and then each field in declaration order. Lists are written as a ushort count followed by
 * their elements. Data.Unmarshal reads the same fields back in the same order, so the two methods
 * must always change together. itemdata is a plain record that the wish and reward messages embed.
 */
namespace msg_class
{
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using LuaInterface;
using LuaFramework;
/// <summary>
/// Handler for message 820. Unmarshal turns received bytes into a Data, and Process passes that
/// object to whatever listeners have been added.
/// </summary>
public class init_sevenland_s2c:IProtocol
{
	/// <summary>
	/// Same value that both Data constructors store in msgid; GetMsgId exposes it without needing
	/// an instance.
	/// </summary>
	public static readonly ushort MSGID=820;
    /// <summary>
    /// Reused by every Unmarshal call on this handler instance; each call replaces its contents
    /// with the new byte array before decoding.
    /// </summary>
    OctetsStream ummarshalOct = new OctetsStream();
    /// <summary>
    /// Payload fields in wire order: msgid, starttime, endtime, the rewards list, and
    /// resigned_money.
    /// </summary>
    public class Data:IMarshal
    {
        public ushort msgid;
        public uint starttime;
        public uint endtime;
        public List<sevenland_reward> rewards;
        public uint resigned_money;
        /// <summary>
        /// Starts rewards as an empty list because Unmarshal only ever adds to it; with no list,
        /// the first decoded reward would throw.
        /// </summary>
        public Data()
        {
            this.msgid=820;
            this.starttime=0;
            this.endtime=0;
            this.rewards=new List<sevenland_reward>();
            this.resigned_money=0;
        }
        /// <summary>
        /// Keeps the caller's list reference rather than a copy, so later changes to that list show
        /// up in Marshal and ToString. Marshal reads rewards.Count, so rewards must not be null.
        /// </summary>
        public Data(uint starttime,uint endtime,List<sevenland_reward> rewards,uint resigned_money)
        {
            this.msgid=820;
            this.starttime=starttime;
            this.endtime=endtime;
            this.rewards=rewards;
            this.resigned_money=resigned_money;
        }
        /// <summary>
        /// Writes msgid, starttime, endtime, a ushort count, each reward, then resigned_money, and
        /// returns the same stream so calls can be chained.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.starttime);
            os.Marshal(this.endtime);
            // The count is cast to ushort, so only lists of up to 65535 entries round-trip.
            // Unmarshal depends on this count to know how many rewards to read before
            // resigned_money.
            os.Marshal((ushort)rewards.Count);
            foreach(sevenland_reward _elem in rewards)
            {
                os.Marshal(_elem);
            }
            os.Marshal(this.resigned_money);
            return os;
        }
        /// <summary>
        /// Reads fields in exactly the order Marshal wrote them. The msgid from the stream replaces
        /// the constant set by the constructor. Decoded rewards are appended to the existing list,
        /// so calling this twice on one Data accumulates entries.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            this.starttime=os.Unmarshal_uint();
            this.endtime=os.Unmarshal_uint();
            var _rewards_cnt=os.Unmarshal_ushort();
            // Counts down from the value read. For a count of 3 the body runs with 3, 2 and 1,
            // leaving 0. A count of 0 skips the loop, and resigned_money is read next.
            while(_rewards_cnt>0)
            {
                _rewards_cnt-=1;
                sevenland_reward _v = new sevenland_reward();
                _v.Unmarshal(os);
                this.rewards.Add(_v);
            }
            // Read only after every reward, because its bytes follow the list on the wire.
            this.resigned_money=os.Unmarshal_uint();
            return os;
        }
        /// <summary>
        /// Owned by this Data instance and reused by every ToBytes call instead of allocating a new
        /// stream each time.
        /// </summary>
        OctetsStream _os_ = new OctetsStream();
        /// <summary>
        /// Clears and initialises the reused stream before marshalling, so bytes from an earlier
        /// call are not carried into the result.
        /// </summary>
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Writes each value followed by a comma and puts the list in brackets. With msgid 820,
        /// starttime 100, endtime 200, no rewards and resigned_money 5 the result is
        /// "(820,100,200,[]5,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(starttime).Append(',');
            sb.Append(endtime).Append(',');
            sb.Append("[");
            foreach(sevenland_reward _elem in rewards)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append(resigned_money).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    /// <summary>
    /// Lets callers look up the id through the class without creating a handler.
    /// </summary>
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    /// <summary>
    /// Multicast event: adding the same delegate twice makes Process call it twice.
    /// </summary>
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p)
    {
        onReciveEvent += p;
    }
    /// <summary>
    /// Removes one matching delegate; removing a delegate that was never added changes nothing.
    /// </summary>
    public void RemoveReciveListener(ProtocolDelegate p)
    {
        onReciveEvent -= p;
    }

    /// <summary>
    /// Passes the decoded object, normally the result of Unmarshal, to every listener. With no
    /// listeners the message is dropped and only an error is logged.
    /// </summary>
    public void Process(object data)
    {
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:init_sevenland_s2c no handle ");
		}
    }
    /// <summary>
    /// Uses a fresh OctetsStream on every call, unlike Data.ToBytes, and does not call Init on it
    /// first.
    /// </summary>
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        // A direct cast, so passing anything other than this class's Data throws
        // InvalidCastException.
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
        return os.GetBytes();
    }
    /// <summary>
    /// Makes a new Data each time, so the returned lists start empty and do not share contents with
    /// earlier results.
    /// </summary>
    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
        // Replace loads the incoming bytes into the shared stream, and Init runs before any read;
        // every Unmarshal in this namespace keeps this order.
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        data.Unmarshal(ummarshalOct);
        return data;
    }
}
/// <summary>
/// Handler for message 451, whose payload carries four lists.
/// </summary>
public class init_skin_s2c:IProtocol
{
	public static readonly ushort MSGID=451;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        /// <summary>
        /// used_skinids, all_skinids and emojis hold ints, and time_skins holds time_skin records;
        /// each list is written as its own count followed by its elements.
        /// </summary>
        public List<int> used_skinids;
        public List<int> all_skinids;
        public List<time_skin> time_skins;
        public List<int> emojis;
        public Data()
        {
            this.msgid=451;
            this.used_skinids=new List<int>();
            this.all_skinids=new List<int>();
            this.time_skins=new List<time_skin>();
            this.emojis=new List<int>();
        }
        public Data(List<int> used_skinids,List<int> all_skinids,List<time_skin> time_skins,List<int> emojis)
        {
            this.msgid=451;
            this.used_skinids=used_skinids;
            this.all_skinids=all_skinids;
            this.time_skins=time_skins;
            this.emojis=emojis;
        }
        /// <summary>
        /// Writes four count-prefixed lists one after another. Each count is a ushort, so each list
        /// must have at most 65535 entries.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal((ushort)used_skinids.Count);
            foreach(int _elem in used_skinids)
            {
                os.Marshal(_elem);
            }
            os.Marshal((ushort)all_skinids.Count);
            foreach(int _elem in all_skinids)
            {
                os.Marshal(_elem);
            }
            os.Marshal((ushort)time_skins.Count);
            foreach(time_skin _elem in time_skins)
            {
                os.Marshal(_elem);
            }
            os.Marshal((ushort)emojis.Count);
            foreach(int _elem in emojis)
            {
                os.Marshal(_elem);
            }
            return os;
        }
        /// <summary>
        /// Decodes the four lists strictly in the order used_skinids, all_skinids, time_skins,
        /// emojis. Reordering any block shifts every later read onto the wrong bytes.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            var _used_skinids_cnt=os.Unmarshal_ushort();
            while(_used_skinids_cnt>0)
            {
                _used_skinids_cnt-=1;
                int _v;
                _v=os.Unmarshal_int();
                this.used_skinids.Add(_v);
            }
            var _all_skinids_cnt=os.Unmarshal_ushort();
            while(_all_skinids_cnt>0)
            {
                _all_skinids_cnt-=1;
                int _v;
                _v=os.Unmarshal_int();
                this.all_skinids.Add(_v);
            }
            var _time_skins_cnt=os.Unmarshal_ushort();
            while(_time_skins_cnt>0)
            {
                _time_skins_cnt-=1;
                time_skin _v = new time_skin();
                _v.Unmarshal(os);
                this.time_skins.Add(_v);
            }
            var _emojis_cnt=os.Unmarshal_ushort();
            while(_emojis_cnt>0)
            {
                _emojis_cnt-=1;
                int _v;
                _v=os.Unmarshal_int();
                this.emojis.Add(_v);
            }
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Each list is bracketed, with no comma between lists. With msgid 451, used_skinids [1,2]
        /// and the other lists empty, the result is "(451,[1,2,][][][])".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append("[");
            foreach(int _elem in used_skinids)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append("[");
            foreach(int _elem in all_skinids)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append("[");
            foreach(time_skin _elem in time_skins)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append("[");
            foreach(int _elem in emojis)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:init_skin_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Handler for message 690, whose payload is a single teaminfo after msgid.
/// </summary>
public class init_team_s2c:IProtocol
{
	public static readonly ushort MSGID=690;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public teaminfo team;
        public Data()
        {
            this.msgid=690;
            // Gives Unmarshal an existing teaminfo to fill, since Unmarshal decodes into this.team
            // rather than creating one.
            this.team=new teaminfo();
        }
        public Data(teaminfo team)
        {
            this.msgid=690;
            this.team=team;
        }
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.team);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            // Decodes into the teaminfo already held by the field, so a Data built with the
            // one-argument constructor overwrites the caller's object.
            this.team.Unmarshal(os);
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(team).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:init_team_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Handler for message 860, carrying a single wishitem, a pool of items and three ushort values.
/// </summary>
public class init_wish_s2c:IProtocol
{
	public static readonly ushort MSGID=860;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public itemdata wishitem;
        public List<itemdata> itempools;
        /// <summary>
        /// isget, selectid and refreshgold are ushort, so each holds 0 to 65535 and they are
        /// written after the pool list.
        /// </summary>
        public ushort isget;
        public ushort selectid;
        public ushort refreshgold;
        public Data()
        {
            this.msgid=860;
            this.wishitem=new itemdata();
            this.itempools=new List<itemdata>();
            this.isget=0;
            this.selectid=0;
            this.refreshgold=0;
        }
        public Data(itemdata wishitem,List<itemdata> itempools,ushort isget,ushort selectid,ushort refreshgold)
        {
            this.msgid=860;
            this.wishitem=wishitem;
            this.itempools=itempools;
            this.isget=isget;
            this.selectid=selectid;
            this.refreshgold=refreshgold;
        }
        /// <summary>
        /// The order is msgid, wishitem, pool count, each pool item, then isget, selectid and
        /// refreshgold. Unmarshal reads the same sequence.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.wishitem);
            os.Marshal((ushort)itempools.Count);
            foreach(itemdata _elem in itempools)
            {
                os.Marshal(_elem);
            }
            os.Marshal(this.isget);
            os.Marshal(this.selectid);
            os.Marshal(this.refreshgold);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            // Fills the itemdata created by the default constructor in place, reading protoid and
            // then num as itemdata.Unmarshal does.
            this.wishitem.Unmarshal(os);
            var _itempools_cnt=os.Unmarshal_ushort();
            while(_itempools_cnt>0)
            {
                _itempools_cnt-=1;
                itemdata _v = new itemdata();
                _v.Unmarshal(os);
                this.itempools.Add(_v);
            }
            // These three values come after the whole pool, so they can only be read once the loop
            // has used up exactly the counted items.
            this.isget=os.Unmarshal_ushort();
            this.selectid=os.Unmarshal_ushort();
            this.refreshgold=os.Unmarshal_ushort();
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(wishitem).Append(',');
            sb.Append("[");
            foreach(itemdata _elem in itempools)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append(isget).Append(',');
            sb.Append(selectid).Append(',');
            sb.Append(refreshgold).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:init_wish_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Handler for message 937: an id, a list of ulong ids, a name string and several numeric fields.
/// </summary>
public class init_zhandui_s2c:IProtocol
{
	public static readonly ushort MSGID=937;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public ulong zhanduiid;
        public List<ulong> attentions;
        /// <summary>
        /// Starts as string.Empty in the default constructor and is written between the attentions
        /// list and outcooltime.
        /// </summary>
        public string zhanduiname;
        public uint outcooltime;
        public ushort newmemapply;
        public ushort identity;
        public ushort state;
        public ulong matchleaderid;
        public Data()
        {
            this.msgid=937;
            this.zhanduiid=0;
            this.attentions=new List<ulong>();
            this.zhanduiname=string.Empty;
            this.outcooltime=0;
            this.newmemapply=0;
            this.identity=0;
            this.state=0;
            this.matchleaderid=0;
        }
        public Data(ulong zhanduiid,List<ulong> attentions,string zhanduiname,uint outcooltime,ushort newmemapply,ushort identity,ushort state,ulong matchleaderid)
        {
            this.msgid=937;
            this.zhanduiid=zhanduiid;
            this.attentions=attentions;
            this.zhanduiname=zhanduiname;
            this.outcooltime=outcooltime;
            this.newmemapply=newmemapply;
            this.identity=identity;
            this.state=state;
            this.matchleaderid=matchleaderid;
        }
        /// <summary>
        /// The string is written in the middle of the record, so Unmarshal has to read it at the
        /// same point, after the attentions list and before outcooltime.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.zhanduiid);
            os.Marshal((ushort)attentions.Count);
            foreach(ulong _elem in attentions)
            {
                os.Marshal(_elem);
            }
            os.Marshal(this.zhanduiname);
            os.Marshal(this.outcooltime);
            os.Marshal(this.newmemapply);
            os.Marshal(this.identity);
            os.Marshal(this.state);
            os.Marshal(this.matchleaderid);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            this.zhanduiid=os.Unmarshal_ulong();
            var _attentions_cnt=os.Unmarshal_ushort();
            while(_attentions_cnt>0)
            {
                _attentions_cnt-=1;
                ulong _v;
                _v=os.Unmarshal_ulong();
                this.attentions.Add(_v);
            }
            // The string read sits between the list and the numeric fields; its position must
            // match Marshal exactly.
            this.zhanduiname=os.Unmarshal_string();
            this.outcooltime=os.Unmarshal_uint();
            this.newmemapply=os.Unmarshal_ushort();
            this.identity=os.Unmarshal_ushort();
            this.state=os.Unmarshal_ushort();
            this.matchleaderid=os.Unmarshal_ulong();
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(zhanduiid).Append(',');
            sb.Append("[");
            foreach(ulong _elem in attentions)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append(zhanduiname).Append(',');
            sb.Append(outcooltime).Append(',');
            sb.Append(newmemapply).Append(',');
            sb.Append(identity).Append(',');
            sb.Append(state).Append(',');
            sb.Append(matchleaderid).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:init_zhandui_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Message 59 handler. Its Data carries an http_auth taken from NetworkManager along with the
/// notice text and two times.
/// </summary>
public class insert_notice_c2s:IProtocol
{
	public static readonly ushort MSGID=59;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public http_auth auth;
        public string notice;
        public uint notice_time;
        public uint end_time;
        public Data()
        {
            this.msgid=59;
            // msgid is assigned on the line before because GetHttpAuth receives this.msgid;
            // swapping the two lines would pass 0. Every Data construction, including the one
            // inside Unmarshal, calls NetworkManager.Instance().
            this.auth=LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
            this.notice=string.Empty;
            this.notice_time=0;
            this.end_time=0;
        }
        public Data(string notice,uint notice_time,uint end_time)
        {
            this.msgid=59;
            this.auth=LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
            this.notice=notice;
            this.notice_time=notice_time;
            this.end_time=end_time;
        }
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            // auth is written right after msgid, ahead of the notice fields.
            os.Marshal(this.auth);
            os.Marshal(this.notice);
            os.Marshal(this.notice_time);
            os.Marshal(this.end_time);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            // Decodes into the object that the constructor got from GetHttpAuth rather than into a
            // new http_auth.
            this.auth.Unmarshal(os);
            this.notice=os.Unmarshal_string();
            this.notice_time=os.Unmarshal_uint();
            this.end_time=os.Unmarshal_uint();
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(auth).Append(',');
            sb.Append(notice).Append(',');
            sb.Append(notice_time).Append(',');
            sb.Append(end_time).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:insert_notice_c2s no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Message 504 handler whose payload is only msgid and auth.
/// </summary>
public class ischarge_ok_c2s:IProtocol
{
	public static readonly ushort MSGID=504;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public http_auth auth;
        /// <summary>
        /// The only constructor, since there are no fields besides msgid and auth. As in
        /// insert_notice_c2s, msgid is set before it is passed to GetHttpAuth.
        /// </summary>
        public Data()
        {
            this.msgid=504;
            this.auth=LuaFramework.NetworkManager.Instance().GetHttpAuth(this.msgid);
        }
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.auth);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            this.auth.Unmarshal(os);
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(auth).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:ischarge_ok_c2s no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// Message 505 handler carrying an order id, numeric amounts and two more strings.
/// </summary>
public class ischarge_ok_s2c:IProtocol
{
	public static readonly ushort MSGID=505;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public string orderid;
        public ushort chargeid;
        /// <summary>
        /// money, gold and gift_gold are ushort, so each amount ranges from 0 to 65535.
        /// </summary>
        public ushort money;
        public ushort gold;
        public ushort gift_gold;
        public string channel;
        public string ordertype;
        public Data()
        {
            this.msgid=505;
            this.orderid=string.Empty;
            this.chargeid=0;
            this.money=0;
            this.gold=0;
            this.gift_gold=0;
            this.channel=string.Empty;
            this.ordertype=string.Empty;
        }
        public Data(string orderid,ushort chargeid,ushort money,ushort gold,ushort gift_gold,string channel,string ordertype)
        {
            this.msgid=505;
            this.orderid=orderid;
            this.chargeid=chargeid;
            this.money=money;
            this.gold=gold;
            this.gift_gold=gift_gold;
            this.channel=channel;
            this.ordertype=ordertype;
        }
        /// <summary>
        /// The three strings are at positions two, seven and eight of the sequence, and Unmarshal
        /// reads string and ushort values in this same mixed order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            os.Marshal(this.orderid);
            os.Marshal(this.chargeid);
            os.Marshal(this.money);
            os.Marshal(this.gold);
            os.Marshal(this.gift_gold);
            os.Marshal(this.channel);
            os.Marshal(this.ordertype);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            this.orderid=os.Unmarshal_string();
            this.chargeid=os.Unmarshal_ushort();
            this.money=os.Unmarshal_ushort();
            this.gold=os.Unmarshal_ushort();
            this.gift_gold=os.Unmarshal_ushort();
            this.channel=os.Unmarshal_string();
            this.ordertype=os.Unmarshal_string();
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append(orderid).Append(',');
            sb.Append(chargeid).Append(',');
            sb.Append(money).Append(',');
            sb.Append(gold).Append(',');
            sb.Append(gift_gold).Append(',');
            sb.Append(channel).Append(',');
            sb.Append(ordertype).Append(',');
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:ischarge_ok_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
/// <summary>
/// A standalone record of a uint protoid and a ushort num, marshalled with no msgid or count of its
/// own. init_wish_s2c and items_rewards_s2c embed it.
/// </summary>
public class itemdata:IMarshal
{
    public uint protoid;
    public ushort num;
    public itemdata()
    {
        this.protoid=0;
        this.num=0;
    }
    public itemdata(uint protoid,ushort num)
    {
        this.protoid=protoid;
        this.num=num;
    }
    /// <summary>
    /// Writes protoid and then num, the order that itemdata.Unmarshal expects.
    /// </summary>
    public OctetsStream Marshal(OctetsStream os)
    {
        os.Marshal(this.protoid);
        os.Marshal(this.num);
        return os;
    }
    public OctetsStream Unmarshal(OctetsStream os)
    {
        this.protoid=os.Unmarshal_uint();
        this.num=os.Unmarshal_ushort();
        return os;
    }
    OctetsStream _os_ = new OctetsStream();
    public byte[] ToBytes()
    {
        _os_.Clear();
        _os_.Init();
        this.Marshal(_os_);
        return _os_.GetBytes();
    }
    /// <summary>
    /// For protoid 1001 and num 3 the result is "(1001,3,)", which message ToString methods embed
    /// as list elements.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("(");
        sb.Append(protoid).Append(',');
        sb.Append(num).Append(',');
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Message 111 handler whose payload is msgid followed by a list of itemdata.
/// </summary>
public class items_rewards_s2c:IProtocol
{
	public static readonly ushort MSGID=111;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data:IMarshal
    {
        public ushort msgid;
        public List<itemdata> items;
        public Data()
        {
            this.msgid=111;
            this.items=new List<itemdata>();
        }
        public Data(List<itemdata> items)
        {
            this.msgid=111;
            this.items=items;
        }
        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.msgid);
            // Count cast to ushort, so up to 65535 items round-trip; a list with no items writes
            // only the count 0.
            os.Marshal((ushort)items.Count);
            foreach(itemdata _elem in items)
            {
                os.Marshal(_elem);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.msgid=os.Unmarshal_ushort();
            var _items_cnt=os.Unmarshal_ushort();
            // Each pass makes a fresh itemdata, so the list entries are separate objects. With a
            // count of 2, two records are read and appended in wire order.
            while(_items_cnt>0)
            {
                _items_cnt-=1;
                itemdata _v = new itemdata();
                _v.Unmarshal(os);
                this.items.Add(_v);
            }
            return os;
        }
        OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            this.Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// With msgid 111 and items (5,1) and (7,2) the result is "(111,[(5,1,),(7,2,),])".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("(");
            sb.Append(msgid).Append(',');
            sb.Append("[");
            foreach(itemdata _elem in items)
            {
                sb.Append(_elem).Append(',');
            }
            sb.Append("]");
            sb.Append(")");
            return sb.ToString();
        }
    }
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    private event ProtocolDelegate onReciveEvent;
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
		if (onReciveEvent != null) {
			onReciveEvent (data);
		}else{
        Debug.LogError("!!!!!!!! error: s2c  msgname:items_rewards_s2c no handle ");
		}
    }
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        Data msgdata = (Data)data;
        msgdata.Marshal(os);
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
}
}
