/*
 * Two message classes built like the other handlers: a nested Data writes and reads its fields in
 * one fixed order on an OctetsStream, and Marshal(object) serializes a Data into a new stream.
 * Unmarshal(byte[]) decodes into a fresh Data through the handler's reused stream, and Process
 * forwards the result to registered listeners or logs an error. The first Data carries only msgid
 * and the auth object from NetworkManager; the second carries a count-prefixed list of itemdata
 * entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LuaFramework;

namespace msg_class {
    /// <summary>
    /// Its Data has only a parameterless constructor, so auth always comes from
    /// NetworkManager.Instance().GetHttpAuth.
    /// </summary>
    public class firstcharge_reward_c2s : IProtocol
    {
    public static readonly UInt16 MSGID = 506;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = firstcharge_reward_c2s.MSGID;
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
        /// Reads the auth bytes into the object taken in the constructor rather than creating a new
        /// one.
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
        /// <summary>
        /// A default Data prints as "(506,A,)", where A is auth's own ToString.
        /// </summary>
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
    /// Calls the subscribed delegates with the given object, or only logs an error if there are
    /// none.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:firstcharge_reward_c2s no handle ");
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
        // The new Data fetches auth from NetworkManager, and the incoming auth bytes are then read
        // into that object.
        Data prot = new Data();
        ummarshalOct.Replace(stream);
        ummarshalOct.Init();
        prot.Unmarshal(ummarshalOct);
        return prot;
    }

    }


    public class firstcharge_reward_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 507;
    OctetsStream ummarshalOct = new OctetsStream();
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = firstcharge_reward_s2c.MSGID;
            rewards = new List<itemdata>();
        }
        /// <summary>
        /// Keeps the caller's list by reference; later changes to that list show up in what Marshal
        /// writes.
        /// </summary>
        public Data(List<itemdata> rewards)
        {
            msgid = firstcharge_reward_s2c.MSGID;
            this.rewards = rewards;
        }
        public UInt16 msgid;
        public List<itemdata> rewards;
        /// <summary>
        /// Writes msgid, a UInt16 count, then each itemdata through its own marshalling. Two
        /// rewards give count 2 followed by the fields of each item in list order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal List<itemdata> rewards
            os.Marshal((UInt16)rewards.Count);
            foreach (var _v_ in rewards)
            {
                os.Marshal(_v_);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal List<itemdata> rewards
            {
                // Each entry is a new itemdata that reads its own fields from the stream in turn.
                // A count of 0 leaves rewards empty.
                UInt16 size = os.Unmarshal_ushort();
                for (; size > 0; --size)
                {
                    itemdata _v_ = new itemdata();
                    _v_.Unmarshal(os);
                    rewards.Add(_v_);
                }
            }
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
        /// Items print inside brackets through itemdata.ToString, each followed by a comma.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append("[");
            foreach (var _v_ in rewards)
            {
                str.Append(_v_).Append(",");
            }
            str.Append("]");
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
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:firstcharge_reward_s2c no handle ");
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
