/*
 * Decodes message 227, a reply with a single signed 16-bit result. Unmarshal loads the received
 * bytes into the shared stream, creates a Data and reads the id and then the result. Process hands
 * it to every registered listener. Marshal serialises a Data in the same two-field order, which
 * both directions depend on.
 */
using System;
using UnityEngine;
using LuaFramework;
using LitJson;

namespace msg_class
{
	public class regist_check_account_s2c : IProtocol
    {
        public static readonly ushort MSGID = 227;

        private OctetsStream ummarshalOct= new OctetsStream();

        public class Data : IMarshal
        {

			public ushort msgid;

			/// <summary>
			/// Signed, so results below zero survive the round trip, and Marshal and Unmarshal must
			/// both treat it as short.
			/// </summary>
			public short result;

			private OctetsStream _os_ = new OctetsStream();
			//默认构造函数
            public Data()
            {
                msgid = 227;
                this.result = 0;
            }
            //带参构造函数,
            public Data(short result)
            {
				msgid = 227;
				this.result = result;
			}

            public OctetsStream Marshal(OctetsStream os)
            {
				os.Marshal(msgid);
				os.Marshal(this.result);
				return os;
			}
            public OctetsStream Unmarshal(OctetsStream os)
            {
				// The id read from the stream replaces 227; nothing here compares it with MSGID.
				msgid = os.Unmarshal_ushort();
				this.result = os.Unmarshal_short();
				return os;
			}

			public byte[] ToBytes() {
				this._os_.Clear();
				this._os_.Init();
				this.Marshal(this._os_);
				return this._os_.GetBytes();
			}

			/// <summary>
			/// Data(0) prints as "(227,0,)".
			/// </summary>
			public override string ToString() {
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.result).Append(',');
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
	        UnityEngine.Debug.LogError("!!!!!!!! error: s2c  msgname:regist_check_account_s2c no handle ");
        }

        //序列包
        public byte[] Marshal(object data)
        {
            // A non-Data argument throws InvalidCastException at the cast on the next line, and
            // null throws when Marshal is called on it.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }
        //反序列化包
        public object Unmarshal(byte[] stream)
        {
            Data protocol = new Data();
            ummarshalOct.Replace(stream);
            ummarshalOct.Init();
            protocol.Unmarshal(ummarshalOct);
            return protocol;
        }

    }
}
