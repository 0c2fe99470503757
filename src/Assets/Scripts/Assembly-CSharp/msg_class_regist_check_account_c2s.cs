/*
 * Builds message 226, which sends an account, an SMS code and a 16-bit type alongside an auth
 * block taken from NetworkManager. Marshal writes id, auth, account, smscode and type in that
 * order. Unmarshal reads the same order, decoding auth into the object the constructor fetched.
 * The outer class serialises a Data through a fresh stream, decodes incoming bytes through one
 * reused stream, and dispatches decoded objects to listeners.
 */
using System;
using UnityEngine;
using LuaFramework;
using LitJson;

namespace msg_class
{
	public class regist_check_account_c2s : IProtocol
    {
        public static readonly ushort MSGID = 226;

        private OctetsStream ummarshalOct= new OctetsStream();

        public class Data : IMarshal
        {

			public ushort msgid;

			public http_auth auth;

			public string account;

			public string smscode;

			/// <summary>
			/// Written last, after both strings, as an unsigned 16-bit value; it defaults to 0.
			/// </summary>
			public ushort type;

			private OctetsStream _os_ = new OctetsStream();
			//默认构造函数
            public Data()
            {
                msgid = 226;
                auth = NetworkManager.Instance().GetHttpAuth(msgid);
                this.account = string.Empty;
                this.smscode = string.Empty;
                this.type = 0;
            }
            //带参构造函数,
            public Data(string account, string smscode, ushort type)
            {
				msgid = 226;
                // Auth is requested after msgid is set, so the lookup uses 226.
                auth = NetworkManager.Instance().GetHttpAuth(msgid);
				this.account = account;
				this.smscode = smscode;
				this.type = type;
			}

            public OctetsStream Marshal(OctetsStream os)
            {
				os.Marshal(msgid);
				os.Marshal(this.auth);
				os.Marshal(this.account);
				os.Marshal(this.smscode);
				// type comes after both strings, so a reader reaches it only once account and
				// smscode have been consumed.
				os.Marshal(this.type);
				return os;
			}
            public OctetsStream Unmarshal(OctetsStream os)
            {
				msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				this.account = os.Unmarshal_string();
				this.smscode = os.Unmarshal_string();
				this.type = os.Unmarshal_ushort();
				return os;
			}

			public byte[] ToBytes() {
				this._os_.Clear();
				this._os_.Init();
				this.Marshal(this._os_);
				return this._os_.GetBytes();
			}

			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.auth).Append(',');
				sb.Append(this.account).Append(',');
				sb.Append(this.smscode).Append(',');
				// Data("acc","123",1) prints as "(226,<auth text>,acc,123,1,)".
				sb.Append(this.type).Append(',');
				sb.Append(')');
				return sb.ToString();
			}

		}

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
	    if (onReciveEvent != null)
	        onReciveEvent(data);
	    else
	        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:regist_check_account_c2s no handle ");
        }

        //序列包
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        //反序列化包
        public object Unmarshal(byte[] stream)
        {
            // Decoding starts from the default constructor's empty strings and zero type, and the
            // received values replace them.
            Data protocol = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            protocol.Unmarshal(ummarshalOct);
            return protocol;
        }

    }
}
