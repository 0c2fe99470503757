/*
 * Converts the quest message between bytes and a nested Data record of msgid, a list of int ids, a
 * list of qdata and a second list of int ids. Unmarshal refills the instance's shared ummarshalOct
 * buffer and decodes into a fresh Data, and Process forwards that record to the registered
 * listeners. Each list is stored as its own 16-bit count followed by its elements, and the three
 * lists follow one another in a fixed order. Marshal and Unmarshal must therefore keep the same
 * list order, or one list's elements would be read as another's.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace msg_class
{

    public class init_quest_s2c : IProtocol
    {
        /// <summary>
        /// MSGID = 850
        /// </summary>
        public static readonly ushort MSGID = (ushort)850;
        /// <summary>
        /// Null until a listener is attached; Process treats null as unhandled.
        /// </summary>
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Shared by all Unmarshal calls on this instance and refilled each time.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();

        public static UInt16 GetMsgId()
        {
            return MSGID;
        }
        // protocal stream
        // MSGID(客户端收到的通知)
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }

        // MSGID(客户端收到的通知)
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }

        public void Process(System.Object data)
        {
            // All listeners get the same decoded Data; with none, it is logged and discarded.
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: " + "s2c " + " msgname:init_quest_s2c" + " no handle ");
            }
        }

        public Byte[] Marshal(System.Object data)
        {
            // A new stream per call; any argument other than a Data throws at the cast.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(Byte[] stream)
        {
            Data data = new Data();
            // Loads the bytes and calls Init before the three lists are read.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public UInt16 msgid;
            public List<Int32> finish_ids;
            public List<qdata> accept_quest;
            public List<Int32> actrewardids;

            public Data()
            {
                this.msgid = (UInt16)850;
                this.finish_ids = new List<Int32>();
                this.accept_quest = new List<qdata>();
                this.actrewardids = new List<Int32>();
            }

            public Data(List<Int32> finish_ids, List<qdata> accept_quest, List<Int32> actrewardids)
            {
                this.msgid = (UInt16)850;
                this.finish_ids = finish_ids;
                this.accept_quest = accept_quest;
                this.actrewardids = actrewardids;
            }

            /// <summary>
            /// OS数据流化
            /// </summary>
            /// <param name="os"></param>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                // Each list gets its own 16-bit count, so each list must stay at or below 65535
                // elements. For example, finish_ids [1, 2] writes 2, then 1, then 2.
                os.Marshal((UInt16)finish_ids.Count);
                foreach (var v in finish_ids)
                {
                    os.Marshal(v);
                }
                // The qdata records follow directly after the last finish id, introduced by their
                // own count.
                os.Marshal((UInt16)accept_quest.Count);
                foreach (var v in accept_quest)
                {
                    os.Marshal(v);
                }
                // The second id list comes last, so it is also read last in Unmarshal.
                os.Marshal((UInt16)actrewardids.Count);
                foreach (var v in actrewardids)
                {
                    os.Marshal(v);
                }

                return os;
            }

            /// <summary>
            /// OS反数据流化
            /// </summary>
            /// <param name="os"></param>

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Each loop reads its own count right before its elements, and a count of 0 skips
                // that list. Values are appended to the empty lists a fresh Data creates.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = os.Unmarshal_int();
                    this.finish_ids.Add(v);
                }
                // Each qdata is built empty and decodes itself from the current stream position.
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = new msg_class.qdata();
                    v.Unmarshal(os);
                    this.accept_quest.Add(v);
                }
                for (var len = os.Unmarshal_ushort(); len > 0; len--)
                {
                    var v = os.Unmarshal_int();
                    this.actrewardids.Add(v);
                }
                return os;
            }

            private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// byte数据流化
            /// </summary>

            public byte[] ToBytes()
            {
                // Resets the reused _os_ so that repeated ToBytes calls do not accumulate bytes.
                this._os_.Clear();
                this._os_.Init();
                Marshal(this._os_);
                return this._os_.GetBytes();
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append('(');
                s.Append(this.msgid).Append(',');
                s.Append('[');
                foreach (var v in this.finish_ids)
                {
                    s.Append(v).Append(',');
                }
                s.Append(']');
                s.Append('[');
                foreach (var v in this.accept_quest)
                {
                    s.Append(v).Append(',');
                }
                s.Append(']');
                s.Append('[');
                foreach (var v in this.actrewardids)
                {
                    s.Append(v).Append(',');
                }
                // The three bracketed lists are not separated by commas. For example, finish_ids
                // [1, 2], no quests and actrewardids [5] print as (850,[1,2,][][5,]).
                s.Append(']');
                s.Append(')');
                return s.ToString();
            }

        }
    }

}
