/*
 * Builds and parses message 781, sent from client to server with an auth value and a name string.
 * Both Data constructors get auth from the NetworkManager singleton for this message id. Marshal
 * then writes msgid, auth and name in that order, and Unmarshal reads them back in the same order.
 * The outer class decodes bytes into a new Data, dispatches it through Process to registered
 * listeners, and encodes a Data with Marshal(object).
 */
using msg_common;


//type = c2s
namespace msg_class
{

    public class add_picture_c2s : IProtocol
    {
        public static readonly ushort MSGID = 781;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            public http_auth auth;
            public string name;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                this.msgid = 781;
                // The parameterless constructor makes this call too, so each decode through
                // Unmarshal(byte[]) also calls GetHttpAuth before reading into the result.
                this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                // name starts as an empty string rather than null.
                this.name = string.Empty;
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(string name)
            {
                this.msgid = 781;
                this.auth = LuaFramework.NetworkManager.Instance().GetHttpAuth(msgid);
                this.name = name;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                // object: auth type=struct

                os.Marshal(auth);
                // base type: string
                os.Marshal(name);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // object: auth type=struct

                auth.Unmarshal(os);
                // base type: string
                name = os.Unmarshal_string();

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                _os_.Clear();
                _os_.Init();
                Marshal(_os_);
                return _os_.GetBytes();
            }


            public override string ToString()
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                strBuilder.Append('(');
                strBuilder.Append(msgid).Append(',');
                strBuilder.Append(auth).Append(',');
                // For name abc this gives (781,<auth text>,abc,), where auth is printed by its own
                // ToString.
                strBuilder.Append(name).Append(',');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            ummarshalOct.Replace(stream);
            // Init resets the shared ummarshalOct after Replace so that decoding starts at msgid.
            ummarshalOct.Init();
            data.Unmarshal(ummarshalOct);
            return data;
        }
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }
        private event ProtocolDelegate onReciveEvent;
        public void Process(object data)
        {
            // With no listener added, the object is discarded after an error log.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_picture_c2s no handle ");
            }
        }
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
    }
}
