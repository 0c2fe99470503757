/*
 * Defines message 2303, a reply that carries one room_player after the message id. The outer class
 * turns Data into bytes and back, reusing one read stream per instance, and Process hands decoded
 * objects to its listeners. Decoding fills the room_player that the default constructor creates.
 */
using System;
using System.Text;


namespace msg_class
{
    public class other_join_room_s2c : IProtocol
    {
        /// <summary>
        /// Must match the 2303 that the Data constructors write first.
        /// </summary>
        public static readonly ushort MSGID = (ushort)2303;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId()
        {
            return MSGID;
        }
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
            // Without a listener the message is dropped and only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent((object)data);
            }
            else
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:other_join_room_s2c no handle ");
        }
        private OctetsStream ummarshalOct = new OctetsStream();

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // The shared read stream is pointed at this buffer before Data decodes it.
            this.ummarshalOct.Replace(stream);
            this.ummarshalOct.Init();
            data.Unmarshal(this.ummarshalOct);
            return data;
        }

        public class Data : IMarshal
        {
            public ushort msgid;
            public room_player player;
            private OctetsStream _os_ = new OctetsStream();

            public Data()
            {
                msgid = (ushort)2303;
                // A fresh room_player is created here so that Unmarshal has an object to fill.
                player = new room_player();
            }

            /// <summary>
            /// Keeps the given player object. It must be non-null for Unmarshal to read into it.
            /// </summary>
            public Data(room_player player)
            {
                msgid = (ushort)2303;
                this.player = player;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.player);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Decodes into the existing player rather than replacing it, so any reference to
                // that object sees the new values.
                this.player.Unmarshal(os);
                return os;
            }
            public byte[] ToBytes()
            {
                // The stream is reset first so that repeated calls do not include old bytes.
                this._os_.Clear();
                this._os_.Init();
                this.Marshal(this._os_);
                return this._os_.GetBytes();
            }
            public override string ToString()
            {
                // Prints msgid and then the player's own ToString, each followed by a comma.
                StringBuilder ret = new StringBuilder();
                ret.Append('(');
                ret.Append(this.msgid).Append(',');
                ret.Append(this.player).Append(',');
                ret.Append(')');
                return ret.ToString();
            }
        }

    } 
}
