/*
 * Defines message 771, a server-to-client notice that one named player sent a gift to another. The
 * nested Data holds sendname, toname, giftid and giftnum, writes them after msgid in that order,
 * and reads them back in the same order. Unmarshal(byte[]) fills a new Data from the shared
 * ummarshalOct stream. Process forwards the object to registered callbacks or logs an error, and
 * Marshal(object) encodes a Data into fresh bytes.
 */
namespace msg_class {
using System;
using System.Text;
using UnityEngine;

#region Comment
/// <summary>
/// 广播通知房间内玩家送礼
/// </summary>
#endregion
public class broadcast_send_gift_s2c : IProtocol {
    /// <summary>
    /// The Data constructors hard-code 771 rather than reading this value, so keep them in step.
    /// </summary>
    public static readonly ushort MSGID = 771;

    private OctetsStream ummarshalOct = new OctetsStream();

    public broadcast_send_gift_s2c() {
    }

    /// <summary>
    /// Holds the callbacks that Process invokes. The add and remove methods combine and remove
    /// delegates, so a duplicate subscription fires once per subscription.
    /// </summary>
    private event ProtocolDelegate onReciveEvent;

    public class Data : IMarshal {
          public ushort msgid;
        /// <summary>
        /// 赠送者
        /// </summary>
        public string sendname;          
        /// <summary>
        /// 接赠者
        /// </summary>
        public string toname;          
        public int giftid;          
        public int giftnum;          

        private OctetsStream _os_ = new OctetsStream();

        /// <summary>
        /// 默认构造.
        /// </summary>
        public Data() {
            // The defaults are empty names and a zero gift id and count. Unmarshal overwrites
            // every field, msgid included.
            msgid = 771;
            sendname = string.Empty;
            toname = string.Empty;
            giftid = 0;
            giftnum = 0;
        }

        /// <summary>
        /// 初始化构造.
        /// </summary>
        public Data(string sendname, string toname, int giftid, int giftnum) {
            msgid = 771;
            this.sendname = sendname;
            this.toname = toname;
            this.giftid = giftid;
            this.giftnum = giftnum;
        }

        /// <summary>
        /// 编码 s2c_broadcast_send_gift.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Marshal(OctetsStream os) {
            // The layout is a ushort msgid, two strings and two ints. Changing any type or
            // position here needs the matching Unmarshal_* call below changed too.
            os.Marshal(msgid);
            os.Marshal(sendname);
            os.Marshal(toname);
            os.Marshal(giftid);
            os.Marshal(giftnum);
            return os;
        }

        /// <summary>
        /// 解码 s2c_broadcast_send_gift.
        /// </summary>
        /// <param name="os"> OctetsStream.</param>
        /// <returns> OctetsStream.</returns>
        public OctetsStream Unmarshal(OctetsStream os) {
            msgid = os.Unmarshal_ushort();
            sendname = os.Unmarshal_string();
            toname = os.Unmarshal_string();
            giftid = os.Unmarshal_int();
            giftnum = os.Unmarshal_int();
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
            // Example: sendname "A", toname "B", giftid 12 and giftnum 3 print "(771,A,B,12,3,)".
            sb.Append('(');
            sb.Append(this.msgid).Append(',');
            sb.Append(this.sendname).Append(',');
            sb.Append(this.toname).Append(',');
            sb.Append(this.giftid).Append(',');
            sb.Append(this.giftnum).Append(',');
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
    public void Process(object data) {
        // With no callback attached, the message is only logged and discarded. The check avoids
        // invoking a null event.
        if (this.onReciveEvent != null) {
            this.onReciveEvent(data);
        } else {
			Debug.LogError("!!!!!!!! error: s2c  msgname:broadcast_send_gift_s2c no handle ");
        }
    }

    //编码，然后才能发送，这里应该只需要创建一次
	//改成固定一种编码方式了
    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((Data)data).Marshal(os);
        return os.GetBytes();
    }

    // 解码
    public object Unmarshal(byte[] stream) {
        Data data = new Data();
        // Replace loads the incoming bytes into the reused stream and Init runs before Data reads
        // from it. The returned Data is a new object on each call.
        this.ummarshalOct.Replace(stream);
        this.ummarshalOct.Init();
        data.Unmarshal(this.ummarshalOct);
        return data;
    }
}
}
