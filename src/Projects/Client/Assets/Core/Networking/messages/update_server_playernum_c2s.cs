/*
 * Encodes message 58, which sends a list of ushort server ids and an unsigned 32-bit player count
 * after an authentication block. The Data constructors fetch the block from the network manager
 * for this message id. On the wire the ushort id comes first, then the auth block, a ushort count,
 * that many ushort server ids and finally the count of players. Unmarshal walks the same sequence
 * through a stream the instance reuses and fills the auth object created at construction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
    public class update_server_playernum_c2s : IProtocol
    {
        /// <summary>
        /// Replace and Init point this reused stream at each new input before decoding.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// The Data constructors repeat this number in msgid and pass it to GetHttpAuth.
        /// </summary>
        public static readonly ushort MSGID = 58;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId(){ return MSGID; }

    
        public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
        public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

        /// <summary>
        /// Logs an error when no listener has been added, and otherwise calls every listener with
        /// the data.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:update_server_playernum_c2s" + " no handle ");
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((msg_class.update_server_playernum_c2s.Data)(data)).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data protocoldata = new Data();
            ummarshalOct.Replace(stream); ummarshalOct.Init();
            protocoldata.Unmarshal(ummarshalOct);
            return protocoldata;
        }

        /// <summary>
        /// The server id list sits between the auth block and the player count, so the player count
        /// can only be read after the whole list.
        /// </summary>
        public class Data : IMarshal
        {
            public ushort  msgid; /*msg id*/
            public  msg_class.http_auth auth; /*验证信息*/
            public List<ushort>  serverids; /*服务器id列表*/
            public uint  playernums; /*玩家数量*/
      
            public Data()
            {
                msgid = 58;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                serverids=new List<ushort>();
                playernums = 0;
            }

            /// <summary>
            /// Keeps the caller's list by reference; a null list throws when Marshal reads its
            /// Count.
            /// </summary>
            public Data(List<ushort> serverids, uint playernums)
            {
                msgid = 58;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.serverids = serverids;
                this.playernums = playernums;
            }

             private OctetsStream _os_ = new OctetsStream();

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                ((msg_class.http_auth)(auth)).Marshal(os);
                // The count is a ushort, so at most 65535 server ids can be sent.
                os.Marshal((ushort)(this.serverids.Count));
                foreach(ushort var0 in serverids)
                {
                   os.Marshal(var0);

                }
                // The player count is written last, after every server id.
                os.Marshal(this.playernums);

                return os;
            }

            /// <summary>
            /// Assumes a freshly constructed Data, because server ids are appended to the existing
            /// list.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                ((msg_class.http_auth)(auth)).Unmarshal(os);
                // For example, bytes holding a count of 2 followed by the ids 1 and 4 add 1 and
                // then 4, after which the uint player count is read.
                for(int var0=os.Unmarshal_ushort();var0>0;var0--){
                   ushort x;
                   x=os.Unmarshal_ushort();
                   this.serverids.Add(x);
                }
                // This read lines up only if exactly as many ids were consumed as the count said.
                playernums = os.Unmarshal_uint();
                return os;
            }

            public byte[] ToBytes()
            {
                _os_.Clear();
                _os_.Init();
                this.Marshal(_os_);
                return _os_.GetBytes();
            }

            /// <summary>
            /// No comma is placed between the closing bracket and the player count, e.g. ids 1 and
            /// 4 with 10 players give (58,&lt;auth text&gt;,[1,4,]10,).
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append('[');
                foreach (ushort var0 in serverids)
                {
                    sb.Append(var0).Append(',');
                }
                sb.Append(']');
                sb.Append(this.playernums).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
