/*
 * Carries a count-prefixed list of ball_posinfo entries under a single message id. The nested Data
 * writes msgid, then the count, then each entry through the entry's own marshalling, and Unmarshal
 * reads them back in that order. The handler decodes incoming bytes through its reused stream into
 * a fresh Data and hands the result to subscribed listeners, logging an error when none are
 * registered.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace msg_class {
    public class frame_role_move_s2c : IProtocol
    {
    public static readonly UInt16 MSGID = 2356;
    OctetsStream ummarshalOct = new OctetsStream();
    /// <summary>
    /// An empty posinfo list is valid: it is sent as a count of 0, and decoding it leaves the list
    /// empty.
    /// </summary>
    public class Data : IMarshal
    {
        public Data()
        {
            msgid = frame_role_move_s2c.MSGID;
            posinfo = new List<ball_posinfo>();
        }
        /// <summary>
        /// Keeps the caller's list by reference instead of copying it.
        /// </summary>
        public Data(List<ball_posinfo> posinfo)
        {
            msgid = frame_role_move_s2c.MSGID;
            this.posinfo = posinfo;
        }
        public UInt16 msgid;
        public List<ball_posinfo> posinfo;
        /// <summary>
        /// The count is cast to UInt16, so the layout holds at most 65535 entries; three entries
        /// are written as 3, then each ball_posinfo in list order.
        /// </summary>
        public OctetsStream Marshal(OctetsStream os)
        {
            // marshal msgid
            os.Marshal(msgid);
            // marshal List<ball_posinfo> posinfo
            os.Marshal((UInt16)posinfo.Count);
            foreach (var _v_ in posinfo)
            {
                os.Marshal(_v_);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {
            // unmarshal msgid
            msgid = os.Unmarshal_ushort();
            // unmarshal List<ball_posinfo> posinfo
            {
                // Counts the prefix down to zero, creating a new ball_posinfo for each entry and
                // letting it read its own fields before it is appended.
                UInt16 size = os.Unmarshal_ushort();
                for (; size > 0; --size)
                {
                    ball_posinfo _v_ = new ball_posinfo();
                    _v_.Unmarshal(os);
                    posinfo.Add(_v_);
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
        /// Entries print through ball_posinfo.ToString inside brackets, e.g. "(2356,[P1,P2,])" for
        /// two entries.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            str.Append("(");
            str.Append(msgid).Append(",");
            str.Append("[");
            foreach (var _v_ in posinfo)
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
    /// <summary>
    /// Invokes the subscribed delegates with the object; an empty subscription list only produces
    /// the error log.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
            onReciveEvent(data);
        else
            UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:frame_role_move_s2c no handle ");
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
