/*
 * Two message classes: the first sends two UInt64 ids and two strings, and the second returns a
 * single UInt32 errno. Each pairs an IProtocol handler with a nested Data that writes its fields
 * to an OctetsStream and reads them back in the same order. Marshal(object) serializes into a new
 * stream, and Unmarshal(byte[]) refills the handler's reused stream and decodes into a fresh Data.
 * Process passes that object to listeners, or logs an error when there are none. Unlike the other
 * requests in this document that carry auth, this one's Data has no auth field.
 */
using System;
using System.Text;
using LuaFramework;

namespace msg_class {
    public class follow_join_room_c2s : IProtocol
    {
    public static readonly UInt16 MSGID = 2351;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        /// <summary>
        /// Both strings start as string.Empty, so a default Data holds empty text rather than null.
        /// </summary>
        public Data()
        {
            msgid = follow_join_room_c2s.MSGID;
            playerid = 0;
            joinroomkey = string.Empty;
            gamename = string.Empty;
            followid = 0;
        }
        public Data(UInt64 playerid, string joinroomkey, string gamename, UInt64 followid)
        {
            msgid = follow_join_room_c2s.MSGID;
            this.playerid = playerid;
            this.joinroomkey = joinroomkey;
            this.gamename = gamename;
            this.followid = followid;
        }
        public UInt16 msgid;
        public UInt64 playerid;
        public string joinroomkey;
        public string gamename;
        public UInt64 followid;
        /// <summary>
        /// Writes msgid, playerid, joinroomkey, gamename, followid. The strings use OctetsStream's
        /// own string encoding, and Unmarshal reads them back with Unmarshal_string at the same
        /// positions.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt64 playerid
            os.Marshal(playerid);
            // marshal string joinroomkey
            os.Marshal(joinroomkey);
            // marshal string gamename
            os.Marshal(gamename);
            // marshal UInt64 followid
            os.Marshal(followid);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt64 playerid
            playerid = os.Unmarshal_ulong();
            // unmarshal string joinroomkey
            joinroomkey = os.Unmarshal_string();
            // unmarshal string gamename
            gamename = os.Unmarshal_string();
            // unmarshal UInt64 followid
            followid = os.Unmarshal_ulong();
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
        /// Data(10, "k", "g", 20) prints as "(2351,10,k,g,20,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(playerid).Append(",");
            str.Append(joinroomkey).Append(",");
            str.Append(gamename).Append(",");
            str.Append(followid).Append(",");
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
    /// Forwards the object to the subscribed delegates in the order added; with none, only an error
    /// is logged.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:follow_join_room_c2s no handle ");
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
        // Decodes into a new Data after Replace and Init reset the shared stream to the received
        // bytes.
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    /// <summary>
    /// Same handler pattern, with a Data that holds only errno after msgid.
    /// </summary>
    public class follow_join_room_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 2352;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = follow_join_room_s2c.MSGID;
            errno = 0;
        }
        public Data(UInt32 errno)
        {
            msgid = follow_join_room_s2c.MSGID;
            this.errno = errno;
        }
        public UInt16 msgid;
        public UInt32 errno;
        /// <summary>
        /// Writes msgid as a ushort, then errno as a UInt32. Unmarshal must use Unmarshal_uint for
        /// errno to read the same width.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt32 errno
            os.Marshal(errno);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt32 errno
            errno = os.Unmarshal_uint();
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
        /// Data(0) prints as "(2352,0,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(errno).Append(",");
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
    /// Listeners get the decoded object as is; without any listeners, the message is only logged as
    /// an error.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:follow_join_room_s2c no handle ");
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
