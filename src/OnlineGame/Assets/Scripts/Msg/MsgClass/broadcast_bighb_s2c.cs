/*
 * Defines message 675, sent from server to client. The nested Data class holds the message fields
 * and encodes or decodes them in order. Unmarshal(byte[]) turns raw bytes into a new Data, and
 * Process hands that object to the callbacks registered with AddReciveListener. If no callback is
 * registered, Process logs an error and the message goes no further. Marshal(object) runs the same
 * path in reverse, encoding a Data into a new byte array.
 */
namespace msg_class {
using System;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 	     跑马灯，大号口令红包消息广播
/// </summary>
#endregion
public class broadcast_bighb_s2c : IProtocol {
    /// <summary>
    /// The Data constructors write the literal 675 into msgid instead of reading this field, so the
    /// two must be changed together.
    /// </summary>
    public static readonly ushort MSGID = 675;

    /// <summary>
    /// Every Unmarshal(byte[]) call on this instance reuses this stream. Replace loads the incoming
    /// bytes and Init runs before any field is read.
    /// </summary>
    private OctetsStream ummarshalOct = new OctetsStream();

    public broadcast_bighb_s2c() {
    }

    /// <summary>
    /// This is a multicast event: a callback added twice is invoked twice per message, and each
    /// RemoveReciveListener call removes one occurrence.
    /// </summary>
    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        /// <summary>
        /// 房间号
        /// </summary>
        public string gameid;          
        /// <summary>
        /// 所属房间名
        /// </summary>
        public string gamename;          
        /// <summary>
        /// 百位
        /// </summary>
        public ushort hbbi;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            msgid = 675;
            gameid = string.Empty;
            gamename = string.Empty;
            hbbi = 0;
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(string gameid, string gamename, ushort hbbi) {
            msgid = 675;
            this.gameid = gameid;
            this.gamename = gamename;
            this.hbbi = hbbi;
        }

        /// <summary>
        /// 编码 s2c_broadcast_bighb.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            // msgid goes first, then gameid, gamename and hbbi. Unmarshal reads the same sequence
            // and takes msgid from the stream rather than setting it back to 675.
            os.Marshal(msgid);
            os.Marshal(gameid);
            os.Marshal(gamename);
            os.Marshal(hbbi);
            return os;
        }

        /// <summary>
        /// 解码 s2c_broadcast_bighb.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            gameid = os.Unmarshal_string();
            gamename = os.Unmarshal_string();
            hbbi = os.Unmarshal_ushort();
            return os;
        }

        /// <summary>
        /// byte[] 形式编码.
        /// </summary>
        /// <returns>内容的byte[].</returns>
        public byte[] ToBytes() {
            this._os_.Clear();
            this._os_.Init();
            this.Marshal(this._os_);
            return this._os_.GetBytes();
        }

        /// <summary>
        /// 调试内容.
        /// </summary>
        /// <returns>内容字符串.</returns>
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append('(');
            sb.Append(this.msgid).Append(',');
            sb.Append(this.gameid).Append(',');
            sb.Append(this.gamename).Append(',');
            sb.Append(this.hbbi).Append(',');
            sb.Append(')');
            return sb.ToString();
        }
    }


    public static ushort GetMsgId() {
        return MSGID;
    }

	//增加接收处理回调
    public void AddReciveListener(ProtocolDelegate p) {
		this.onReciveEvent += p;
	}

	//移除接收处理回调
    public void RemoveReciveListener(ProtocolDelegate p) {
		this.onReciveEvent -= p;
	}

	//接收到服务器下发的消息
	//广播消息
    public void Process(object data) {
        // Because of this null check, a message nobody subscribed to is reported once through
        // Debug.LogError and dropped, not queued.
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:broadcast_bighb_s2c no handle ");
        }
    }

    //编码，然后才能发送，这里应该只需要创建一次
	//改成固定一种编码方式了
    public byte[] Marshal(object data) {
        // The cast throws InvalidCastException if data is not this class's Data. Unlike the shared
        // ummarshalOct, a fresh stream is allocated on each call.
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    // 解码
    public object Unmarshal(byte[] stream) {
        Data data = new Data();
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
