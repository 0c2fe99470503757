/*
 * Defines four message classes, each an IProtocol handler with a nested Data that writes its
 * fields to an OctetsStream in one fixed order and reads them back in that same order. To send,
 * Marshal(object) casts to Data and serializes into a new stream. On receipt, Unmarshal(byte[])
 * loads the bytes into the handler's reused stream and fills a newly built Data. Process then
 * hands that object to the delegates added with AddReciveListener, or logs an error when none are
 * registered. Both Data constructors set msgid from the class's MSGID, and it is always the first
 * field written.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;

namespace msg_class {
    /// <summary>
    /// Each handler instance owns one ummarshalOct, so every Unmarshal call on it overwrites the
    /// bytes left by the previous decode.
    /// </summary>
    public class fireskill_c2s : IProtocol
    {
    public static readonly UInt16 MSGID = 2381;
    /// <summary>
    /// Reused for each incoming message: Unmarshal swaps in the new bytes with Replace and resets
    /// the stream with Init instead of allocating a fresh stream.
    /// </summary>
    OctetsStream ummarshalOct = new OctetsStream();
    /// <summary>
    /// Marshal's field order is the wire layout, and Unmarshal must read the same fields in the
    /// same order. Adding or moving a field means changing both methods together, or every later
    /// field is misread.
    /// </summary>
    public class Data : IMarshal
    {
        /// <summary>
        /// Unmarshal(byte[]) relies on this constructor. The list starts empty so decoded ids go
        /// into an empty list, and auth and skillballpos exist as objects that Unmarshal then fills
        /// in place.
        /// </summary>
        public Data()
        {
            msgid = fireskill_c2s.MSGID;
            // auth is whatever NetworkManager returns for this message id; Unmarshal later reads
            // into this same object rather than into a new one.
            auth = NetworkManager.Instance().GetHttpAuth(MSGID);
            skillballid = 0;
            fireballids = new List<UInt16>();
            skillballpos = new pos();
        }
        /// <summary>
        /// Keeps the caller's list and pos by reference, so changes the caller makes to them before
        /// marshalling are what gets written.
        /// </summary>
        public Data(UInt16 skillballid, List<UInt16> fireballids, pos skillballpos)
        {
            msgid = fireskill_c2s.MSGID;
            auth = NetworkManager.Instance().GetHttpAuth(MSGID);
            this.skillballid = skillballid;
            this.fireballids = fireballids;
            this.skillballpos = skillballpos;
        }
        public UInt16 msgid;
        public http_auth auth;
        public UInt16 skillballid;
        public List<UInt16> fireballids;
        public pos skillballpos;
        /// <summary>
        /// Writes msgid, auth, skillballid, then a UInt16 count followed by that many ids, then
        /// skillballpos. For fireballids [3, 7] it writes count 2, then 3, then 7. Because the
        /// count is a UInt16, the layout holds at most 65535 ids.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal http_auth auth
            os.Marshal(auth);
            // marshal UInt16 skillballid
            os.Marshal(skillballid);
            // marshal List<UInt16> fireballids
            os.Marshal((UInt16)fireballids.Count);
            foreach (var _v_ in fireballids)
            {
                os.Marshal(_v_);
            }
            // marshal pos skillballpos
            os.Marshal(skillballpos);
            return os;
        }
        /// <summary>
        /// Reads back in exactly the order Marshal wrote, then returns the stream it was given.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal http_auth auth
            auth.Unmarshal(os);
            // unmarshal UInt16 skillballid
            skillballid = os.Unmarshal_ushort();
            // unmarshal List<UInt16> fireballids
            {
                // The loop counts the prefix down to zero: a count of 0 reads no ids and leaves
                // the list empty, while a count of 2 reads two ushorts.
                UInt16 size = os.Unmarshal_ushort();
                for (; size > 0; --size)
                {
                    UInt16 _v_ = os.Unmarshal_ushort();
                    // Appends rather than replaces, so the list must be empty beforehand.
                    // Unmarshal(byte[]) ensures this by always decoding into a new Data.
                    fireballids.Add(_v_);
                }
            }
            // unmarshal pos skillballpos
            skillballpos.Unmarshal(os);
            return os;
        }

        /// <summary>
        /// Private buffer for ToBytes on this Data. Clear and Init run before each Marshal so bytes
        /// from an earlier call are not included.
        /// </summary>
        private OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Builds a comma-joined view for logs; auth and pos print through their own ToString. For
        /// example, msgid 2381, skillballid 5 and ids [3,7] give "(2381,A,5,[3,7,]P,)", where A and
        /// P are the printed auth and pos.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(auth).Append(",");
            str.Append(skillballid).Append(",");
            str.Append("[");
            foreach (var _v_ in fireballids)
            {
                str.Append(_v_).Append(",");
            }
            str.Append("]");
            str.Append(skillballpos).Append(",");
            str.Append(")");
            return str.ToString();
        }
    }
    public static UInt16 GetMsgId()
    {
        return MSGID;
    }
    // event for recive
    event ProtocolDelegate onReciveEvent;
    /// <summary>
    /// Each += adds one more subscription, so adding the same delegate twice makes Process call it
    /// twice. RemoveReciveListener takes away one such subscription per call.
    /// </summary>
    public void AddReciveListener(ProtocolDelegate p)
    {
        onReciveEvent += p;
    }
    public void RemoveReciveListener(ProtocolDelegate p)
    {
        onReciveEvent -= p;
    }
    /// <summary>
    /// Invokes the subscribed delegates in the order they were added, passing the object unchanged.
    /// With no subscribers it only logs an error, and the message goes no further.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fireskill_c2s no handle ");
    }
    // marshal protocol
    // rpc调用时，序列化发送方法的参数
    public byte[] Marshal(object data)
    {
        // Uses a new stream on every call rather than the Data's _os_. data must be a Data: any
        // other type makes the cast throw InvalidCastException, and null throws
        // NullReferenceException.
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }
    // unmarshal from stream
    public object Unmarshal(byte[] stream)
    {
        // A new Data supplies the empty list and the auth and pos objects that the decode fills.
        // The shared stream is then loaded with Replace and rewound with Init before reading
        // starts.
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    /// <summary>
    /// Same handler pattern as fireskill_c2s, but its Data has no auth and ends with skillid
    /// instead of a pos.
    /// </summary>
    public class fireskill_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 2382;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = fireskill_s2c.MSGID;
            skillballid = 0;
            fireballids = new List<UInt16>();
            skillid = 0;
        }
        public Data(UInt16 skillballid, List<UInt16> fireballids, UInt16 skillid)
        {
            msgid = fireskill_s2c.MSGID;
            this.skillballid = skillballid;
            this.fireballids = fireballids;
            this.skillid = skillid;
        }
        public UInt16 msgid;
        public UInt16 skillballid;
        public List<UInt16> fireballids;
        public UInt16 skillid;
        /// <summary>
        /// Writes msgid, skillballid, the count-prefixed fireballids, then skillid. For skillballid
        /// 4, ids [1] and skillid 9, it writes 2382, 4, 1, 1, 9.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt16 skillballid
            os.Marshal(skillballid);
            // marshal List<UInt16> fireballids
            os.Marshal((UInt16)fireballids.Count);
            foreach (var _v_ in fireballids)
            {
                os.Marshal(_v_);
            }
            // marshal UInt16 skillid
            os.Marshal(skillid);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt16 skillballid
            skillballid = os.Unmarshal_ushort();
            // unmarshal List<UInt16> fireballids
            {
                // A count of zero skips the loop entirely, so skillid is the next value read.
                UInt16 size = os.Unmarshal_ushort();
                for (; size > 0; --size)
                {
                    UInt16 _v_ = os.Unmarshal_ushort();
                    fireballids.Add(_v_);
                }
            }
            // unmarshal UInt16 skillid
            skillid = os.Unmarshal_ushort();
            return os;
        }

        private OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Data(4, [1], 9) prints as "(2382,4,[1,]9,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(skillballid).Append(",");
            str.Append("[");
            foreach (var _v_ in fireballids)
            {
                str.Append(_v_).Append(",");
            }
            str.Append("]");
            str.Append(skillid).Append(",");
            str.Append(")");
            return str.ToString();
        }
    }
    public static UInt16 GetMsgId()
    {
        return MSGID;
    }
    // event for recive
    event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p)
    {
        onReciveEvent += p;
    }
    public void RemoveReciveListener(ProtocolDelegate p)
    {
        onReciveEvent -= p;
    }
    /// <summary>
    /// Listeners receive the object produced by Unmarshal; when none are subscribed, only the error
    /// log runs.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fireskill_s2c no handle ");
    }
    // marshal protocol
    // rpc调用时，序列化发送方法的参数
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }
    // unmarshal from stream
    public object Unmarshal(byte[] stream)
    {
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    /// <summary>
    /// Simplest handler in this group: its Data is just msgid and fireworktype, with no auth.
    /// </summary>
    public class fireworks_c2s : IProtocol
    {
    public static readonly UInt16 MSGID = 2379;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = fireworks_c2s.MSGID;
            fireworktype = 0;
        }
        public Data(UInt16 fireworktype)
        {
            msgid = fireworks_c2s.MSGID;
            this.fireworktype = fireworktype;
        }
        public UInt16 msgid;
        public UInt16 fireworktype;
        /// <summary>
        /// Two ushorts, msgid then fireworktype; Unmarshal reads them back with Unmarshal_ushort in
        /// that order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt16 fireworktype
            os.Marshal(fireworktype);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt16 fireworktype
            fireworktype = os.Unmarshal_ushort();
            return os;
        }

        private OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Data(3) prints as "(2379,3,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(fireworktype).Append(",");
            str.Append(")");
            return str.ToString();
        }
    }
    public static UInt16 GetMsgId()
    {
        return MSGID;
    }
    // event for recive
    event ProtocolDelegate onReciveEvent;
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fireworks_c2s no handle ");
    }
    // marshal protocol
    // rpc调用时，序列化发送方法的参数
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }
    // unmarshal from stream
    public object Unmarshal(byte[] stream)
    {
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    /// <summary>
    /// Same handler pattern, with a Data of mixed-width fields.
    /// </summary>
    public class fireworks_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 2380;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = fireworks_s2c.MSGID;
            fireworktype = 0;
            result = 0;
            playerid = 0;
            gold = 0;
        }
        public Data(UInt16 fireworktype, UInt16 result, UInt64 playerid, UInt32 gold)
        {
            msgid = fireworks_s2c.MSGID;
            this.fireworktype = fireworktype;
            this.result = result;
            this.playerid = playerid;
            this.gold = gold;
        }
        public UInt16 msgid;
        public UInt16 fireworktype;
        public UInt16 result;
        public UInt64 playerid;
        public UInt32 gold;
        /// <summary>
        /// Writes two ushorts, then playerid as UInt64 and gold as UInt32. Unmarshal must use
        /// Unmarshal_ulong and Unmarshal_uint at those positions, because a reader of the wrong
        /// width would shift every later field.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt16 fireworktype
            os.Marshal(fireworktype);
            // marshal UInt16 result
            os.Marshal(result);
            // marshal UInt64 playerid
            os.Marshal(playerid);
            // marshal UInt32 gold
            os.Marshal(gold);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt16 fireworktype
            fireworktype = os.Unmarshal_ushort();
            // unmarshal UInt16 result
            result = os.Unmarshal_ushort();
            // unmarshal UInt64 playerid
            playerid = os.Unmarshal_ulong();
            // unmarshal UInt32 gold
            gold = os.Unmarshal_uint();
            return os;
        }

        private OctetsStream _os_ = new OctetsStream();
        public byte[] ToBytes()
        {
            _os_.Clear();
            _os_.Init();
            Marshal(_os_);
            return _os_.GetBytes();
        }
        /// <summary>
        /// Data(1, 0, 42, 100) prints as "(2380,1,0,42,100,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(fireworktype).Append(",");
            str.Append(result).Append(",");
            str.Append(playerid).Append(",");
            str.Append(gold).Append(",");
            str.Append(")");
            return str.ToString();
        }
    }
    public static UInt16 GetMsgId()
    {
        return MSGID;
    }
    // event for recive
    event ProtocolDelegate onReciveEvent;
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:fireworks_s2c no handle ");
    }
    // marshal protocol
    // rpc调用时，序列化发送方法的参数
    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }
    // unmarshal from stream
    public object Unmarshal(byte[] stream)
    {
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }

}
