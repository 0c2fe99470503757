/*
 * Encodes message 472, which sends a clothes id and a signed flag after an authentication block.
 * Each Data constructor obtains that block from the network manager for this message id. Marshal
 * writes the ushort id, the auth block, the ushort clothes id and the short flag, and Unmarshal
 * reads them back in that same order into the auth object created at construction.
 */
using UnityEngine;

namespace msg_class
{
    public class use_clothes_c2s : IProtocol
    {
        /// <summary>
        /// Shared by all Unmarshal calls and reset to the incoming bytes each time.
        /// </summary>
        private OctetsStream ummarshalOct = new OctetsStream();
        /// <summary>
        /// The Data constructors duplicate this number and also use it to request the auth block.
        /// </summary>
        public static readonly ushort MSGID = 472;
        private event ProtocolDelegate onReciveEvent;
        public static ushort GetMsgId(){ return MSGID; }

    
        public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
        public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

        /// <summary>
        /// Calls the added listeners, or logs an error when there are none.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null)
                onReciveEvent(data);
            else
                Debug.LogError("!!!!!!!! error: s2c " + " msgname:use_clothes_c2s" + " no handle ");
        }

        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((msg_class.use_clothes_c2s.Data)(data)).Marshal(os);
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
            public  msg_class.http_auth auth; /*验证信息*/
            public ushort  clothesid; /*clothesid*/
            public short  flag; /*0 取消使用的皮肤 1 使用皮肤*/
      
            public Data()
            {
                msgid = 472;
                // msgid is set on the line above because the auth lookup is keyed by it.
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                clothesid = 0;
                flag = 0;
            }

            /// <summary>
            /// Any flag value fits in the short and is sent unchecked.
            /// </summary>
            public Data(ushort clothesid, short flag)
            {
                msgid = 472;
                auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.clothesid = clothesid;
                this.flag = flag;
            }

             private OctetsStream _os_ = new OctetsStream();

            /// <summary>
            /// The auth block is written between the id and the clothes id, so the reader has to
            /// skip or parse it at that point.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                ((msg_class.http_auth)(auth)).Marshal(os);
                os.Marshal(this.clothesid);
                // The flag is written with the short overload and read back with Unmarshal_short,
                // so a type change must be made on both sides.
                os.Marshal(this.flag);

                return os;
            }

            /// <summary>
            /// Fills the existing auth object instead of replacing it, so it needs a Data built by
            /// one of the constructors.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                ((msg_class.http_auth)(auth)).Unmarshal(os);
                clothesid = os.Unmarshal_ushort();
                flag = os.Unmarshal_short();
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
            /// Debug text lists id, auth, clothes id and flag, each followed by a comma.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(this.msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append(this.clothesid).Append(',');
                sb.Append(this.flag).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }
    }
}
