/*
 * Defines message 2318 and converts it between a Data object and bytes. Marshal turns a caller's
 * Data into a new byte array, and Unmarshal fills a new Data from received bytes through one
 * stream the instance keeps. Process hands decoded data to the listeners that were added. On the
 * wire the ushort id comes first, then the byte skill id, then a ushort count followed by that
 * many skill_ball entries, so Marshal and Unmarshal must keep this order in step.
 */
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
    public class use_skill_c2s : IProtocol
    {
        /// <summary>
        /// Every Unmarshal call reuses this stream, and Replace and Init point it at the new bytes
        /// before any read.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// The Data constructors write this same number into msgid, and Marshal sends that field
        /// rather than this constant, so change both together.
        /// </summary>
        public static readonly ushort MSGID = 2318;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId(){ return MSGID; }

    
        public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
        public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

        /// <summary>
        /// Passes the data to all added listeners; if none were added, the message is only logged
        /// as an error and goes no further.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:use_skill_c2s" + " no handle ");
        }

        /// <summary>
        /// The argument must be this class's Data, since any other type fails the cast with
        /// InvalidCastException.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((msg_class.use_skill_c2s.Data)(data)).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data protocoldata = new Data();
            ummarshalOct.Replace(stream); ummarshalOct.Init();
            protocoldata.Unmarshal(ummarshalOct);
            return protocoldata;
        }

        public class Data : IMarshal
        {
            public ushort  msgid; /*msg id*/
            public byte  skillid; /*技能id*/
            public List<skill_ball>  skillball; /*技能球*/
      
            public Data()
            {
                msgid = 2318;
                skillid = 0;
                skillball=new List<skill_ball>();
            }

            /// <summary>
            /// The list is stored by reference, so later changes to the caller's list appear in the
            /// next Marshal, and a null list fails when Marshal reads Count.
            /// </summary>
            public Data(byte skillid, List<skill_ball> skillball)
            {
                msgid = 2318;
                this.skillid = skillid;
                this.skillball = skillball;
            }

             private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.skillid);
                // The count is written as a ushort, so the list must hold at most 65535 entries.
                os.Marshal((ushort)(this.skillball.Count));
                foreach(skill_ball var0 in skillball)
                {
                   os.Marshal(var0);

                }

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                skillid = os.Unmarshal_byte();
                // The count is read first and the loop counts down to zero, so a count of 3 reads
                // three entries and a count of 0 reads none. Entries are appended, and the list
                // starts empty on a Data made by the default constructor.
                for(int var0=os.Unmarshal_ushort();var0>0;var0--){
                   skill_ball x = new skill_ball();
                   x.Unmarshal(os);
                   this.skillball.Add(x);
                }
                return os;
            }

            /// <summary>
            /// Clears and reinitialises this instance's own stream before writing, so output from
            /// an earlier call is not mixed in.
            /// </summary>
            public byte[] ToBytes()
            {
                _os_.Clear();
                _os_.Init();
                this.Marshal(_os_);
                return _os_.GetBytes();
            }

            /// <summary>
            /// Builds debug text in which a comma follows every field and every entry, e.g. skill
            /// id 5 with an empty list gives (2318,5,[]).
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(this.skillid).Append(',');
                sb.Append('[');
                foreach (skill_ball var0 in skillball)
                {
                    sb.Append(var0).Append(',');
                }
                sb.Append(']');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
