/*
 * Encodes and decodes message 412, sent from server to client with a boxitem and a gameid string.
 * Marshal writes the Data fields as msgid, item, gameid, and Unmarshal reads them back in that
 * same order, with item encoding and decoding itself. The outer class turns incoming bytes into a
 * new Data and passes it to listeners in Process, or encodes a Data into bytes with
 * Marshal(object).
 */
using msg_common;


//type = s2c
namespace msg_class
{

    public class add_box_s2c : IProtocol
    {
        public static readonly ushort MSGID = 412;
        public static ushort GetMsgId() { return MSGID; }
        public class Data : IMarshal
        {
            // type = marshal
            public ushort msgid;
            public boxitem item;
            public string gameid;
            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data()
            {
                this.msgid = 412;
                this.item = new boxitem();
                // gameid starts as an empty string rather than null.
                this.gameid = string.Empty;
            }

            /// <summary>
            /// Creates a new Data.
            /// </summary>
            public Data(boxitem item, string gameid)
            {
                this.msgid = 412;
                this.item = item;
                this.gameid = gameid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // base type: marshal
                os.Marshal(msgid);
                // object: item type=struct

                os.Marshal(item);
                // base type: string
                os.Marshal(gameid);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // base type: marshal
                msgid = os.Unmarshal_ushort();
                // object: item type=struct

                item.Unmarshal(os);
                // base type: string
                gameid = os.Unmarshal_string();

                return os;
            }

            /// <summary>
            /// For Debugging.
            /// </summary>
            public byte[] ToBytes()
            {
                // _os_ is reused across ToBytes calls, so it is cleared and reinitialized before
                // each encode.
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
                // For gameid g1 this gives (412,<item text>,g1,); the item text comes from the
                // boxitem's ToString.
                strBuilder.Append(item).Append(',');
                strBuilder.Append(gameid).Append(',');
                strBuilder.Append(')');
                return strBuilder.ToString();
            }



            OctetsStream _os_ = new OctetsStream();
        }
        private OctetsStream ummarshalOct = new OctetsStream();
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            // ummarshalOct is shared by every decode on this instance; Replace and then Init
            // prepare it before msgid is read.
            ummarshalOct.Replace(stream);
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
            // Each registered listener gets the decoded object, in the order the listeners were
            // added; with none, only an error is logged.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent.Invoke(data);
            }
            else
            {
                UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:add_box_s2c no handle ");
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
