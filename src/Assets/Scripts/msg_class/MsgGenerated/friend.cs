/*
 * Two message classes on the shared handler pattern. The first Data carries msgid and the auth
 * object that NetworkManager returns for its id. The second carries a UInt32 value, a
 * count-prefixed list of UInt32 rewards and two UInt64 values. Marshal(object) serializes a Data
 * into a new stream. Unmarshal(byte[]) loads bytes into the handler's reused stream, then decodes
 * them into a fresh Data whose parameterless constructor supplies an empty list or the auth object
 * to fill. Process passes the decoded object to the listeners added with AddReciveListener, or
 * logs an error when there are none.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;

namespace msg_class {
    /// <summary>
    /// Its Data has no constructor taking fields, so auth always comes from NetworkManager.
    /// </summary>
    public class friendly_reward_c2s : IProtocol
    {
    public static readonly UInt16 MSGID = 765;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = friendly_reward_c2s.MSGID;
            auth = NetworkManager.Instance().GetHttpAuth(MSGID);
        }
        public UInt16 msgid;
        public http_auth auth;
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal http_auth auth
            os.Marshal(auth);
            return os;
        }
        /// <summary>
        /// Reads the incoming auth bytes into the object obtained in the constructor.
        /// </summary>
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal http_auth auth
            auth.Unmarshal(os);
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
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(auth).Append(",");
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
    /// Calls the subscribed delegates in the order added; with none, it only logs an error.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:friendly_reward_c2s no handle ");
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
        // Replace and Init reset the shared stream to the new bytes before the fresh Data reads
        // from it.
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    /// <summary>
    /// Same handler pattern; its Data mixes UInt32 and UInt64 fields around a list.
    /// </summary>
    public class friendly_reward_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 767;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = friendly_reward_s2c.MSGID;
            friendly = 0;
            rewards = new List<UInt32>();
            starttime = 0;
            endtime = 0;
        }
        /// <summary>
        /// Stores the caller's rewards list by reference.
        /// </summary>
        public Data(UInt32 friendly, List<UInt32> rewards, UInt64 starttime, UInt64 endtime)
        {
            msgid = friendly_reward_s2c.MSGID;
            this.friendly = friendly;
            this.rewards = rewards;
            this.starttime = starttime;
            this.endtime = endtime;
        }
        public UInt16 msgid;
        public UInt32 friendly;
        public List<UInt32> rewards;
        public UInt64 starttime;
        public UInt64 endtime;
        /// <summary>
        /// Writes msgid, friendly as UInt32, a UInt16 count with each reward as UInt32, then
        /// starttime and endtime as UInt64. Rewards [10, 20] are written as 2, 10, 20.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal UInt32 friendly
            os.Marshal(friendly);
            // marshal List<UInt32> rewards
            os.Marshal((UInt16)rewards.Count);
            foreach (var _v_ in rewards)
            {
                os.Marshal(_v_);
            }
            // marshal UInt64 starttime
            os.Marshal(starttime);
            // marshal UInt64 endtime
            os.Marshal(endtime);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal UInt32 friendly
            friendly = os.Unmarshal_uint();
            // unmarshal List<UInt32> rewards
            {
                // A count of 0 skips the loop, so starttime is the next value read. Each reward is
                // read with Unmarshal_uint to match the UInt32 written.
                UInt16 size = os.Unmarshal_ushort();
                for (; size > 0; --size)
                {
                    UInt32 _v_ = os.Unmarshal_uint();
                    rewards.Add(_v_);
                }
            }
            // unmarshal UInt64 starttime
            starttime = os.Unmarshal_ulong();
            // unmarshal UInt64 endtime
            endtime = os.Unmarshal_ulong();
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
        /// Data(5, [10,20], 1, 2) prints as "(767,5,[10,20,]1,2,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append(friendly).Append(",");
            str.Append("[");
            foreach (var _v_ in rewards)
            {
                str.Append(_v_).Append(",");
            }
            str.Append("]");
            str.Append(starttime).Append(",");
            str.Append(endtime).Append(",");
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
    /// Listeners receive the object unchanged; without listeners the message is only logged as an
    /// error.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:friendly_reward_s2c no handle ");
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
        // The parameterless Data gives an empty rewards list, so the decoded rewards are the only
        // entries it holds.
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }

}
