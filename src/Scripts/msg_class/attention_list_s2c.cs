/*
 * Server reply carrying one page of attention_data records, with the protocol handler that decodes
 * it. Data.Marshal writes msgid, startid and listnum, then a ushort record count and each record
 * in turn. Unmarshal mirrors that order and reads nested records straight off the same stream. The
 * handler's Unmarshal builds a fresh Data from the incoming bytes, and Process hands it to the
 * registered listeners or logs an error if there are none.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
    public class attention_list_s2c : IProtocol
    {
        /// <summary>
        /// Shared by every Unmarshal call on this handler.
        /// </summary>
        OctetsStream ummarshalOct = new OctetsStream();
        public static readonly ushort MSGID = 653;

        public class Data : IMarshal
        {
            public ushort msgid;
            public uint startid;
            public uint listnum;
            public List<attention_data> datas;
            OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = 653;
                startid = 0;
                listnum = 0;
                datas = new List<attention_data>();
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(startid);
                os.Marshal(listnum);
                // The count precedes the records, and each record then writes its own fields,
                // including its own eventdatas count.
                os.Marshal((ushort)(datas.Count));
                foreach (var _v in datas)
                {
                    os.Marshal(_v);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                startid = os.Unmarshal_uint();
                listnum = os.Unmarshal_uint();
                // Each record is read in place, so the stream position moves past it before the
                // next one: a count of 2 reads two complete records back to back, and a count of 0
                // reads none.
                for (ushort len = os.Unmarshal_ushort(); len > 0; --len)
                {
                    attention_data _v = new attention_data();
                    _v.Unmarshal(os);
                    datas.Add(_v);
                }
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
                StringBuilder strBuild = new StringBuilder();
                strBuild.Append('(');
                strBuild.Append(msgid).Append(',');
                strBuild.Append(startid).Append(',');
                strBuild.Append(listnum).Append(',');
                strBuild.Append('[');
                // Nested records print through attention_data.ToString, each followed by a comma
                // inside the brackets.
                foreach (var _v in datas)
                {
                    strBuild.Append(_v).Append(',');
                }
                strBuild.Append(']').Append(',');
                strBuild.Append(')');
                return strBuild.ToString();
            }
        }

        public static UInt16 GetMsgId()
        {
            return MSGID;
        }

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
            // Without a listener the reply is only logged and then dropped.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                Debug.LogError("!!!!!!!! error: s2c  msgname:attention_list_s2c no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // A new Data, so its list starts empty before records are appended.
            Data item = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            item.Unmarshal(ummarshalOct);
            return item;
        }
    }
}
